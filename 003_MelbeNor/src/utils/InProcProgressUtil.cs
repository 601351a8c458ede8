using System.Windows.Forms;
using MelbeNor.frm;

namespace MelbeNor.utils
{
    /// <summary>
    /// メインスレッドの進捗状況を報告するクラス
    /// </summary>
    public class InProcProgressUtil
    {
        #region メンバー
        /// <summary>スレッドクラス</summary>
        private System.Threading.Thread _thread = null;
        /// <summary>処理名</summary>
        private string _procName;
        /// <summary>フォーム</summary>
        FrmInProc _f = new FrmInProc();
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// <param name="procName">処理名</param>
        /// </summary>
        public InProcProgressUtil(string procName = "")
        {
            // An empty name leaves _procName null, so the form receives null rather than an empty
            // string.
            if (procName.Length > 0)
            {
                _procName = procName;
            }
        }
        #endregion

        #region スレッド制御メソッド
        /// <summary>
        /// スレッド起動メソッド
        /// </summary>
        public void StartThread()
        {
            // Only the first call starts a thread; later calls do nothing, even after StopThread,
            // because _thread is never cleared.
            if (_thread == null)
            {
                _thread = new System.Threading.Thread(ShowFrom);
                // A background thread does not keep the process alive if the caller exits without
                // calling StopThread.
                _thread.IsBackground = true;
                _thread.Start();
            }
        }
        /// <summary>
        /// スレッド停止メソッド
        /// </summary>
        public void StopThread()
        {
            if (_thread != null)
            {
                // The form is told to end, then the thread is awaited: aborting it cuts short the end
                // of ShowDialog, and Mono then keeps the closed dialog as modal and blocks input.
                _f.EndProgress();
                _thread.Join();
            }
        }
        #endregion

        #region メッセージ更新メソッド
        /// <summary>
        /// 進捗率更新メソッド
        /// </summary>
        public void SetProgress(int rate)
        {
            // _f is created with the object, so this check only matters if it is later cleared.
            if (_f != null)
            {
                _f.SetProgress(rate);
            }
        }
        /// <summary>
        /// メッセージ更新メソッド
        /// </summary>
        public void SetMessage(string msg)
        {
            if (_f != null)
            {
                _f.SetMessage(msg);
            }
        }
        #endregion

        #region 進捗状況フォーム表示メソッド
        /// <summary>
        /// 進捗状況フォーム表示メソッド
        /// </summary>
        private void ShowFrom()
        {
            _f.SetProcName(_procName);
            // ShowDialog blocks this thread and runs its own message loop, so the form lives
            // entirely on this thread.
            _f.ShowDialog();
        }
        #endregion
    }
}
