/*
 * Wraps each project operation (reading the lock user, locking, unlocking, updating, creating,
 * deleting, and reading status or info) in its own transaction. Every method creates a fresh
 * ProjProcesser through CreateMitenixInstance, calls BeginTransaction, makes one call on the
 * processor, and then closes with EndTransaction. UpdateProject and CreateProject look at the
 * processor's bool result and call RollbackTranscation instead when it is false. The class keeps
 * no fields, so no state carries over between calls. Execute ignores its arguments and returns an
 * empty string.
 */
using SOLDEVIA.AppLogic;
using MelbeNor.beans;
using MelbeNor.mitenix;

namespace MelbeNor.app
{
    internal class MainFrmApp : BaseAppLogic
    {
        public override string Execute(
          object o,
          string s
        )
        {
            // Both arguments are ignored, so any caller of Execute always gets an empty string.
            return "";
        }

        public string GetLockUser(
              string pjName
            )
        {
            // The processor is created before the transaction starts and is used for only this one
            // call.
            ProjProcesser pjPcsr = (ProjProcesser)CreateMitenixInstance(typeof(ProjProcesser));
            BeginTransaction();
            // The value is held in a local so that EndTransaction runs before it is returned.
            string ret = pjPcsr.GetProjectEditingUser(pjName);
            EndTransaction();
            return ret;
        }
        public void LockProject(
              string pjName
            , string lockInfo
            )
        {
            ProjProcesser pjPcsr = (ProjProcesser)CreateMitenixInstance(typeof(ProjProcesser));
            BeginTransaction();
            pjPcsr.LockProject(pjName,lockInfo);
            EndTransaction();

        }

        public void UnlockProject(
              string pjName
            )
        {
            ProjProcesser pjPcsr = (ProjProcesser)CreateMitenixInstance(typeof(ProjProcesser));
            BeginTransaction();
            pjPcsr.UnlockProject(pjName);
            EndTransaction();
        }

        public void UpdateProject(
              string oldPjName
            , string pjName
            , double unitValue
            , string unitName
        )
        {
            ProjProcesser pjPcsr = (ProjProcesser)CreateMitenixInstance(typeof(ProjProcesser));
            BeginTransaction();
            // The processor reports success as a bool, and that result decides whether the changes
            // are committed or undone.
            bool isOk = pjPcsr.UpdateProject(oldPjName, pjName, unitValue,unitName);
            if (isOk)
            {
                EndTransaction();
            }
            else
            {
                // When the update reports false, everything done inside this transaction is
                // discarded.
                RollbackTranscation();
            }
        }

        /// <summary>
        /// プロジェクトを作成
        /// </summary>
        /// <param name="pjInfo"></param>
        /// <returns></returns>
        public bool CreateProject(PjInfo pjInfo)
        {
            ProjProcesser pjPcsr = (ProjProcesser)CreateMitenixInstance(typeof(ProjProcesser));
            BeginTransaction();
            bool isExist = pjPcsr.CreateProject(pjInfo);
            // A true result commits and a false result rolls back, and the same flag goes back to
            // the caller, so false means nothing was kept.
            if (isExist)
            {
                EndTransaction();
            }
            else
            {
                RollbackTranscation();
            }
            return isExist;
        }

        /// <summary>
        /// プロジェクトを削除
        /// </summary>
        /// <param name="pjName"></param>
        public void DeleteProject(string pjName)
        {
            ProjProcesser pjPcsr = (ProjProcesser)CreateMitenixInstance(typeof(ProjProcesser));
            BeginTransaction();
            // Unlike the update and create paths, the deletion is always ended with
            // EndTransaction, because no result is checked.
            pjPcsr.DeleteProject(pjName);
            EndTransaction();
        }

        public string GetProjectStatus(string pjName)
        {
            ProjProcesser pjPcsr = (ProjProcesser)CreateMitenixInstance(typeof(ProjProcesser));
            BeginTransaction();
            string s = pjPcsr.GetProjectStatus(pjName);
            EndTransaction();

            return s;
            
        }

        /// <summary>
        /// プロジェクト情報を取得
        /// </summary>
        public PjInfo GetProjectInfo(string pjName)
        {
            ProjProcesser pjPcsr = (ProjProcesser)CreateMitenixInstance(typeof(ProjProcesser));
            BeginTransaction();
            PjInfo pjInfo = pjPcsr.GetProjectInfo(pjName);
            EndTransaction();
            return pjInfo;
        }

        public MainFrmApp() { }
    }
}
