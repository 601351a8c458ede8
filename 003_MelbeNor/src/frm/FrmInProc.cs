/*
 * Progress dialog whose setters can be called from any thread. Each setter re-invokes itself on
 * the UI thread when InvokeRequired is true. The volatile _ended flag links the members: once
 * EndProgress sets it, the setters return early, the Shown handler closes a dialog that was ended
 * before it appeared, and FormClosing stops refusing close requests.
 */
using System;
using System.Windows.Forms;

namespace MelbeNor.frm
{
    /// <summary>
    /// 処理中の進捗状況を表示するダイアログ。
    /// InProcProgressUtil が別スレッドで表示し、呼出し側のスレッドから更新する。
    /// </summary>
    public partial class FrmInProc : Form
    {
        /// <summary>終了指示済みフラグ（表示前の終了指示で閉じる、終了後の更新は行わない）</summary>
        private volatile bool _ended = false;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FrmInProc()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 処理名を設定する（null の場合は既定の表示のまま）
        /// </summary>
        public void SetProcName(string procName)
        {
            if (procName == null || _ended)
            {
                return;
            }
            if (InvokeRequired)
            {
                // Invoke blocks until the UI thread runs the call. On the UI thread InvokeRequired
                // is false, so the label is set directly.
                Invoke(new Action<string>(SetProcName), procName);
                return;
            }
            _lblProcName.Text = procName;
        }

        /// <summary>
        /// 進捗率（0～100）を設定する
        /// </summary>
        public void SetProgress(int rate)
        {
            // 終了後は表示スレッドがないので何もしない
            if (_ended)
            {
                return;
            }
            if (InvokeRequired)
            {
                Invoke(new Action<int>(SetProgress), rate);
                return;
            }
            // The bar keeps its default 0 to 100 range, and ProgressBar rejects values outside it.
            _pgbProgress.Value = rate;
        }

        /// <summary>
        /// メッセージを設定する
        /// </summary>
        public void SetMessage(string msg)
        {
            if (_ended)
            {
                return;
            }
            if (InvokeRequired)
            {
                Invoke(new Action<string>(SetMessage), msg);
                return;
            }
            _lblMessage.Text = msg;
        }

        /// <summary>
        /// 進捗表示を終了してダイアログを閉じる
        /// </summary>
        public void EndProgress()
        {
            // 二回目以降は何もしない（表示スレッドは終了済み）
            if (_ended)
            {
                return;
            }
            // The flag is set before Close so that FormClosing lets this close through.
            _ended = true;
            if (InvokeRequired)
            {
                Invoke(new Action(Close));
            }
            else if (IsHandleCreated)
            {
                Close();
            }
        }

        /// <summary>
        /// 表示前に終了指示があった場合はすぐに閉じる
        /// </summary>
        private void FrmInProc_Shown(object sender, EventArgs e)
        {
            if (_ended)
            {
                Close();
            }
        }

        /// <summary>
        /// 終了指示があるまでユーザー操作では閉じない
        /// </summary>
        private void FrmInProc_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!_ended && e.CloseReason == CloseReason.UserClosing)
            {
                // Only UserClosing is blocked before the end signal; other close reasons proceed.
                e.Cancel = true;
            }
        }
    }
}
