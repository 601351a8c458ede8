using System;
using System.Collections;

namespace SOLDEVIA.QUANOBEXException
{
    /// <summary>
    /// MFwで発生した、AppLogic関係のRuntimeException
    /// </summary>
    public class AppLogicException : BaseException
    {
        /// <summary>
        /// 初期化子
        /// </summary>
        /// <param name="messageID"></param>
        /// <param name="param"></param>
        /// <param name="traceInfo"></param>
        /// <param name="methodName"></param>
        /// <param name="innerEx"></param>
        public AppLogicException(string messageID,
            string[] param,
            Hashtable traceInfo,
            string methodName,
            System.Exception innerEx)
            : base(messageID, param, traceInfo, methodName, innerEx) { }
    }
}
