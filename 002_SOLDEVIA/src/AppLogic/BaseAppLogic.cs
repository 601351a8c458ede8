/*
 * Base class for application-logic handlers. It holds one IDBConnector injected through
 * SetDbConnection, and subclasses use it for transactions and for creating business-logic and
 * nested application-logic objects that reuse the same connector. Callers set the connection
 * first, begin a transaction before committing or rolling back, and close the connection when the
 * action ends; ActionController does the close in a finally block.
 */
using System;
using System.Web.SessionState;
using System.Web;
using SOLDEVIA.QUANOBEXException;
using SOLDEVIA.Common;
using SOLDEVIA.Environment;
using System.Reflection;
using System.Collections;
using SOLDEVIA.MitenixLogic;
using SOLDEVIA.MitenixLogic.Service;

namespace SOLDEVIA.AppLogic
{
    public abstract class BaseAppLogic : IAppLogic
    {
        private const String STRING_CLASS_TYPE = "classType";

        //
        //
        //メンバ
        //
        //
        protected IDBConnector _conn;

        /// <summary>
        /// デフォルトのコンストラクタ
        /// </summary>
        public BaseAppLogic()
        {
        }

        /// <summary>
        /// トランザクションを開始する
        /// </summary>
        protected void BeginTransaction()
        {
            // Starts the transaction that EndTransaction and RollbackTranscation later finish on
            // the same connector, so this must run before either of them.
            this._conn.BeginTranscation();
        }

        /// <summary>
        /// データベースコネクションを開放する
        /// </summary>
        public void CloseConnection()
        {
            _conn.Close();
        }

        /// <summary>
        ///ビジネスロジッククラスのインスタンスを作成する
        /// </summary>
        /// <param name="classType">ビジネスロジッククラスのタイプ</param>
        /// <returns>ビジネスロジッククラスのインスタンス</returns>
        protected IMitenixLogic CreateMitenixInstance(Type classType)
        {
            // Only MitenixLogicException from the factory is translated; any other exception
            // reaches the caller unchanged.
            try
            {
                //
                //
                //インスタンスを作成する
                //
                //
                return MitenixLogicFactory.GetInstance(classType, _conn);
            }
            catch (MitenixLogicException exp)
            {
                // If the inner exception already carries a trace table, that same table gains the
                // classType entry, so the inner exception's TraceInfo changes too. Otherwise a
                // fresh table holds only that entry.
                Hashtable traceInfo = new Hashtable();
                if (exp.TraceInfo != null)
                {
                    traceInfo = exp.TraceInfo;
                }

                traceInfo.Add(STRING_CLASS_TYPE, classType);
                throw new AppLogicException(exp.MessageId,
                    exp.MessageParams,
                    traceInfo,
                    "CreateMitenixInstance",
                    exp);
            }
        }

        /// <summary>
        /// トランザクションを終了する
        /// </summary>
        protected void EndTransaction()
        {
            this._conn.CommitTransaction();
        }

        /// <summary>
        /// アクションのエントリーポイント
        /// </summary>
        /// <param name="formObj"></param>
        /// <param name="actionType"></param>
        /// <returns></returns>
        public virtual string Execute(object formObj, string actionType)
        {
            return string.Empty;
        }

        /// <summary>
        /// アクションのエントリーポイント
        /// </summary>
        /// <param name="formObj"></param>
        /// <param name="session"></param>
        /// <param name="req"></param>
        /// <param name="actionType"></param>
        /// <returns></returns>
        public virtual string Execute(object formObj, HttpSessionState session, HttpRequest req, string actionType)
        {
            // ActionController calls this overload, and an empty result makes it return false
            // without redirecting.
            return string.Empty;
        }

        /// <summary>
        /// データベースコネクションを設置する
        /// </summary>
        /// <param name="conn"></param>
        public void SetDbConnection(IDBConnector conn)
        {
            // Must run before any transaction or factory helper, because they all dereference
            // _conn.
            this._conn = conn;
        }

        public void RollbackTranscation()
        {
            this._conn.RollBackTransaction();
        }
        /// <summary>
        ///アプリケーションロジッククラスのインスタンスを作成する
        /// </summary>
        /// <param name="classType">アプリケーションロジッククラスのタイプ</param>
        /// <returns>アプリケーションロジッククラスのインスタンス</returns>
        protected IAppLogic CreateApplogicInstance(Type classType)
        {
            IAppLogic logic = null;

            try
            {
                //
                //
                //DLLのパスを取得する
                //
                //
                Assembly asm = classType.Assembly;

                // The missing-parameter exception thrown here is raised inside the try, so the
                // catch below wraps it once more with the same message id.
                if (asm == null)
                {
                    Hashtable htbl = new Hashtable();
                    htbl.Add(STRING_CLASS_TYPE, classType.ToString());

                    throw new AppLogicException(CommonConst.ERR_MSG_REQUISITE_PARA_NOT_EXIST,
                        null,
                        htbl,
                        "CreateApplogicInstance",
                        null);
                }

                //
                //
                //インスタンスを作成する
                //
                //

                logic = (IAppLogic)asm.CreateInstance(classType.FullName);
                // The child shares this object's connector, so its work runs on the same
                // connection and transaction.
                logic.SetDbConnection(this._conn);
            }
            catch (System.Exception exp)
            {
                // Failures here share one missing-parameter message, with the Type object in the
                // trace. These include a null result from CreateInstance for an unknown name and a
                // failed cast to IAppLogic.
                Hashtable htbl = new Hashtable();
                htbl.Add(STRING_CLASS_TYPE, classType);

                throw new AppLogicException(CommonConst.ERR_MSG_REQUISITE_PARA_NOT_EXIST,
                    null,
                    htbl,
                    "CreateApplogicInstance",
                    exp);
            }

            return logic;
        }

       
    }
}
