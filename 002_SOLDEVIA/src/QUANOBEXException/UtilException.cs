using System;
using System.Collections;

namespace SOLDEVIA.QUANOBEXException
{
    /// <summary>
    /// MFwで発生した、Util関係のRuntimeException
    /// </summary>
    public class UtilException : BaseException
    {
        /// <summary>
        /// 初期化子
        /// </summary>
        /// <param name="messageID"></param>
        /// <param name="param"></param>
        /// <param name="traceInfo"></param>
        /// <param name="methodName"></param>
        /// <param name="innerEx"></param>
        public UtilException(string messageID,
            string[] param,
            Hashtable traceInfo,
            string methodName,
            System.Exception innerEx)
            : base(messageID, param, traceInfo, methodName, innerEx) { }
    }
}
