/*
 * Runs one web request through a configured application-logic object. The request path and button
 * action select the class and assembly from configuration. The logic's four-argument Execute
 * returns a transition name, which is looked up with the path and action to find the redirect URL.
 * The logic's connection is closed whether Execute succeeds or throws. The catches log a trace
 * with a logger built from the session's language type, then rethrow as ControllerException
 * MFW019E.
 */
using System;
using System.Web;
using System.Web.SessionState;
using SOLDEVIA.AppLogic;
using SOLDEVIA.Environment;
using SOLDEVIA.QUANOBEXException;
using SOLDEVIA.Util;
using System.Collections;

namespace SOLDEVIA.Controller
{
    public class ActionController : IActionController
    {
        private const String APP_LANGUAGE_TYPE_IN_SESSION = "LanguageType";

        /*メソッド*/
        /// <summary>
        /// アクションコントローラ
        /// </summary>
        public ActionController()
        {
        }

        /// <summary>
        /// アクションを実行処理
        /// シーケンスの制御を行う（前処理・ビジネスロジックの呼び出し・後処理）。
        /// 各アクションマッピングファイルの定義に基づき、処理を実行する。
        /// </summary>
        /// <param name="bean">Web画面のデータ情報</param>
        /// <param name="req">HttpRequest</param>
        /// <param name="rpn">HttpResponse</param>
        /// <param name="session">セッション</param>
        /// <param name="server">ユーザインターフェース情報</param>
        /// <param name="reqAction">Web画面のボタンイベント識別</param>
        /// <returns>
        /// true  : システムエラーが発生しなかった場合
        /// false : エラーが発生した
        /// </returns>
        public Boolean Execute(Object bean,
            HttpRequest req,
            HttpResponse rpn,
            HttpSessionState session,
            HttpServerUtility server,
            String reqAction)
        {
            // These start empty so the trace tables in the catches always hold a value. For
            // example, if the logic throws, transName and nextUrl are logged as empty strings.
            String uri = "";
            String transName = "";
            String nextUrl = "";

            try
            {
                //要求のURLを取得する
                uri = req.Url.AbsolutePath;

                //アクションマッピングファイルで定義したクラスのインスタンスを作成する
                IAppLogic logicObj
                    = GetActionLogic(uri, reqAction);

                //アクションを実行する
                try
                {
                    // The try/finally makes CloseConnection run even when Execute throws. The cast
                    // assumes the logic object derives from BaseAppLogic.
                    transName = logicObj.Execute(bean
                        , session
                        , req
                        , reqAction);
                }
                finally
                {
                    //コネクションを開放する
                    ((BaseAppLogic)logicObj).CloseConnection();
                }


                //画面遷移情報メソッドを発生する
                if (String.IsNullOrEmpty(transName))
                {
                    // A null or empty transition name means no screen change: there is no
                    // redirect, and false is returned instead of an exception.
                    return false;
                }

                //アクション遷移先URLを取得
                nextUrl = EnvInfoManager.GetTransferUrl(uri,
                     reqAction,
                     transName);

                // No URL is configured for this path, action and transition, so the error is
                // logged and thrown. Being a BaseException, it is then caught below, wrapped in a
                // second MFW019E ControllerException and logged again.
                if (String.IsNullOrEmpty(nextUrl))
                {
                    Hashtable traceInfo = new Hashtable();
                    traceInfo.Add("requestUrl", uri);
                    traceInfo.Add("requestAction", reqAction);
                    traceInfo.Add("transName", transName);
                    traceInfo.Add("nextUrl", nextUrl);
                    ControllerException ex = new ControllerException("MFW019E",
                            null,
                            traceInfo,
                            "Execute",
                            null);
                    // The session's language type is passed to LogCreater, and a missing entry
                    // falls back to an empty string.
                    String USER_AGENT_INFO = (String)session[APP_LANGUAGE_TYPE_IN_SESSION];
                    if (USER_AGENT_INFO == null)
                    {
                        USER_AGENT_INFO = "";
                    }
                    LogCreater logger = new LogCreater(USER_AGENT_INFO);
                    logger.TraceLog(ex);
                    throw ex;
                }

                //遷移先設定
                if (!nextUrl.Equals(String.Empty))
                    rpn.Redirect(nextUrl, false);

                // Redirect with false does not end the response, so control returns here and true
                // is reported.
                return true;
            }
            catch (BaseException exp)
            {
                // Framework exceptions are wrapped with the request path, action, transition name
                // and URL reached so far, then logged and rethrown.
                Hashtable traceInfo = new Hashtable();
                traceInfo.Add("requestUrl", uri);
                traceInfo.Add("requestAction", reqAction);
                traceInfo.Add("transName", transName);
                traceInfo.Add("nextUrl", nextUrl);

                ControllerException newExp
                    = new ControllerException("MFW019E",
                        null,
                        traceInfo,
                        "Execute",
                        exp);

                String USER_AGENT_INFO = (String)session[APP_LANGUAGE_TYPE_IN_SESSION];
                if (USER_AGENT_INFO == null)
                {
                    USER_AGENT_INFO = "";
                }
                LogCreater logger = new LogCreater(USER_AGENT_INFO);
                logger.TraceLog(newExp);
                throw newExp;
            }
            catch (Exception exp)
            {
                // Any other exception gets the same wrapping and logging, so this path hands
                // callers a ControllerException.
                Hashtable traceInfo = new Hashtable();
                traceInfo.Add("requestUrl", uri);
                traceInfo.Add("requestAction", reqAction);
                traceInfo.Add("transName", transName);
                traceInfo.Add("nextUrl", nextUrl);

                ControllerException newExp
                    = new ControllerException("MFW019E",
                        null,
                        traceInfo,
                        "Execute",
                        exp);
                String USER_AGENT_INFO = (String)session[APP_LANGUAGE_TYPE_IN_SESSION];
                if (USER_AGENT_INFO == null)
                {
                    USER_AGENT_INFO = "";
                }
                LogCreater logger = new LogCreater(USER_AGENT_INFO);
                logger.TraceLog(newExp);
                throw newExp;
            }
        }

        /// <summary>
        /// ビジネスクラスのインスタンスを作成
        /// </summary>
        /// <param name="url">要求URL</param>
        /// <param name="actionName">ボタンイベント</param>
        /// <returns>ロジッククラスのインスタンス</returns>
        private IAppLogic GetActionLogic(String url, String actionName)
        {
            //クラス名
            String appLogicClassPath
                = EnvInfoManager.GetAppLogicClassPath(url, actionName);
            //DLL名
            String appLogicAsmName
                = EnvInfoManager.GetAppLogicAsmName(url, actionName);

            // Class path and assembly name both come from configuration keyed by URL and action.
            IAppLogic appLogic = AppLogicFactory.GetInstance(appLogicAsmName, appLogicClassPath);
            return appLogic;
        }
    }
}
