/*
 * Modal dialog that asks for one line of text and shows the project name in its title. It records
 * whether OK was pressed, so after ShowDialog returns the caller checks IsOkClicked before reading
 * GetInputText.
 */
using System;
using System.Windows.Forms;

namespace MelbeNor.frm {
    /// <summary>
    /// 文字列入力画面
    /// </summary>
    public partial class FrmGetText : Form {
        private bool _isOk = false;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="pjName">プロジェクト名</param>
        public FrmGetText(String pjName) {
            InitializeComponent();
            this.Text = this.Text + "(" + pjName + ")";
        }

        /// <summary>
        /// 入力内容の説明を設定する
        /// </summary>
        public void SetMessage(String msg) {
            _lblMsg.Text = msg;
        }

        public bool IsOkClicked() {
            return _isOk;
        }

        public String GetInputText() {
            return _txtInput.Text;
        }

        private void _btnOk_Click(object sender, EventArgs e) {
            _isOk = true;
            this.Close();
        }

        private void _btnCancel_Click(object sender, EventArgs e) {
            // The Cancel button, also wired as CancelButton, and closing the window both leave
            // _isOk false.
            _isOk = false;
            this.Close();
        }
    }
}
