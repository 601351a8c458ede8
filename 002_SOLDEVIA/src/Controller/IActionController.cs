/*
 * Contract for controllers that handle one requested action using the bean and the ASP.NET
 * request, response, session and server objects, returning a bool.
 */
using System;
using System.Web;
using System.Web.SessionState;

namespace SOLDEVIA.Controller
{
    /// <summary>
    /// コントローラのインターフェース
    /// </summary>
    public interface IActionController
    {

        bool Execute(Object bean, HttpRequest req, HttpResponse rpn, HttpSessionState session, HttpServerUtility server, String reqAction);

    }
}
