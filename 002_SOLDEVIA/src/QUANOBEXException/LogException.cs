using System;

namespace SOLDEVIA.QUANOBEXException
{
    /// <summary>
    /// Log exception
    /// </summary>
    public class LogException : BaseException
    {
        /// <summary>
        /// constractor
        /// </summary>
        /// <param name="messageID"></param>
        /// <param name="param"></param>
        /// <param name="traceInfo"></param>
        /// <param name="methodName"></param>
        /// <param name="innerEx"></param>
        public LogException(String messageID
                            , String[] param
                            , System.Collections.Hashtable traceInfo
                            , String methodName
                            , Exception innerEx)
            :
            base(messageID, param, traceInfo, methodName, innerEx)
        {
        }
    }
}
