/*
 * Common base for the framework's exceptions. It stores a message id, message parameters, a trace
 * table and the throwing method name, and stamps the creation time. The message id is also passed
 * to System.Exception as its Message, so Message and MessageId are equal.
 */
using System;
using System.Collections;

namespace SOLDEVIA.QUANOBEXException
{
    /// <summary>
    /// 基底の例外クラス。
    /// このクラスを継承したもののみ、ハンドリングする。
    /// </summary>
    public class BaseException : System.Exception
    {
        #region メンバ

        //
        //
        //メンバ
        //
        //
        /// <summary>
        /// メッセージID
        /// </summary>
        private string _messageId;

        public string MessageId
        {
            get { return _messageId; }
        }
        /// <summary>
        /// メッセージパラメータ
        /// </summary>
        private string[] _messageParams;

        public string[] MessageParams
        {
            get { return _messageParams; }
        }
        /// <summary>
        /// トレース情報
        /// </summary>
        private Hashtable _traceInfo;

        public Hashtable TraceInfo
        {
            get { return _traceInfo; }
        }

        private string _methodName;

        public string MethodName
        {
            get { return _methodName; }
        }

        private DateTime _dateTime;

        public string Date
        {
            // Local time taken at construction, shown to the millisecond. In a .NET custom format,
            // "/" and ":" are replaced by the current culture's date and time separators, so
            // output can differ by culture.
            get { return _dateTime.ToString("yyyy/MM/dd HH:mm:ss.fff"); }
        }
        #endregion

        //
        //
        //コンストラクタ
        //
        //
        public BaseException(String messageID,
            String[] messageParams,
            Hashtable traceInfo,
            String methodName,
            System.Exception innerExp)
            : base(messageID, innerExp)
        {
            this._messageId = messageID;
            this._messageParams = messageParams;
            // The table is stored by reference, so later Add calls by wrapping code, as in
            // BaseAppLogic.CreateMitenixInstance, change it here too.
            this._traceInfo = traceInfo;
            this._methodName = methodName;
            this._dateTime = DateTime.Now;
        }
    }
}
