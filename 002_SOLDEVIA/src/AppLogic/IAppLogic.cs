/*
 * Contract for application logic classes: Execute, with or without session and request, runs one
 * action type against a form object, and SetDbConnection hands in the IDBConnector they use.
 */
using System.Web;
using System.Web.SessionState;
using SOLDEVIA.Environment;

namespace SOLDEVIA.AppLogic
{
    /// <summary>
    /// アプリケーション・ロジックのインターフェースである
    /// IAppLogicを定義しています。
    /// </summary>
    public interface IAppLogic
    {
        /// <summary>
        /// アプリケーションロジックの個別処理を呼び出す
        /// </summary>
		string Execute(object formObj, string actionType);
		string Execute(object formObj, HttpSessionState session, HttpRequest req, string actionType);

        /// <summary>
        /// 各アプリケーションロジック内で使用するデータベースの
        /// コネクションをセットする。
        /// </summary>
        void SetDbConnection(IDBConnector conn);

    }
}
