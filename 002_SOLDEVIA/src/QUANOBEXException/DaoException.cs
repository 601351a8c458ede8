/*
 * Exception for the DAO layer that adds no behaviour of its own, passing the message ID, message
 * parameters, trace table, method name and inner exception straight to BaseException.
 */
using System;
using System.Collections;

namespace SOLDEVIA.QUANOBEXException
{
    /// <summary>
    /// DAO層の例外を取り扱うExceptionのメソッドと実態を
    /// 定義しています。
    /// </summary>
    public class DaoException:BaseException
    {
        public DaoException(String messageID, String[] param, Hashtable traceInfo, String methodName, Exception innerEx)
            : base(messageID, param, traceInfo, methodName, innerEx)
        {
        }

    }
}
