/*
 * Lets the user choose a name and comment for saving a simulation result, and lists the project's
 * existing results so that one of their names can be reused to overwrite it. The constructor fills
 * the grid from the supplied list in reverse order, and selecting a row copies that row's name and
 * comment into the text boxes. The OK handler checks the name, looks for an existing row with that
 * name and asks whether to overwrite it. It records the outcome in fields that the getters expose
 * once the dialog has closed. IsOkClicked is the one to check first; the other results only mean a
 * decision when it returns true.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MelbeNor.beans;
using MelbeNor.constant;
using MelbeNor.utils;

namespace MelbeNor.frm
{
    /// <summary>
    /// シミュレーション結果DB保存名称入力/出力先指定画面
    /// </summary>
    public partial class FrmSimSaveAs : Form
    {
        /// <summary>
        /// Set to true only by a save that passes every check; it stays false when the window is
        /// closed any other way.
        /// </summary>
        private bool _isOkClicked = false;
        private bool _isOverwrite = false;
        /// <summary>
        /// The xlsPath of the row whose name matched; read it together with IsOverwrite.
        /// </summary>
        private string _overwriteXlsPath = "";
        /// <summary>
        /// Name of the result currently open, which the OK handler refuses as the save name.
        /// </summary>
        private string _currentSimName = "";

        public FrmSimSaveAs(string pjName, List<SimResult> simRst, string currentSimName)
        {
            InitializeComponent();

            _lblPjName.Text = pjName;
            _currentSimName = currentSimName;

            InitResultList(simRst);
        }

        public bool IsOkClicked()
        {
            return _isOkClicked;
        }

        public bool IsOverwrite()
        {
            return this._isOverwrite;
        }

        public string GetSimName()
        {
            // Returns the untrimmed text, although the checks compare the trimmed value.
            return _txtSimName.Text;
        }

        public string GetSimComment()
        {
            return _txtSimCmt.Text;
        }

        public string GetOverwrittenXlsPath()
        {
            return this._overwriteXlsPath;
        }

        /// <summary>
        /// 簡易シミュレーション一覧の初期化
        /// </summary>
        /// <param name="simRst"></param>
        private void InitResultList(List<SimResult> simRst)
        {
            _dgvSimList.Rows.Clear();
            //行追加
            for (int i = 0; i < simRst.Count; i++)
            {
                // Rows are created first so that setResultToView can address them by index.
                _dgvSimList.Rows.Add();
            }

            // n counts down, which reverses the order: with three results, simRst[0] goes to row 2
            // and simRst[2] to row 0.
            int n = simRst.Count - 1;

            for (int i = 0; i < simRst.Count; i++)
            {
                setResultToView(n, simRst[i]);
                n--;
            }
        }

        /// <summary>
        /// 一覧の指定行にシミュレーション結果の表示値設定を行う
        /// </summary>
        /// <param name="rowNo">行番号</param>
        /// <param name="rst">シミュレーション結果</param>
        private void setResultToView(int rowNo, SimResult rst)
        {
            _dgvSimList["crtDt", rowNo].Value = rst.CreateDateTime;
            _dgvSimList["rstName", rowNo].Value = rst.ResultName;
            _dgvSimList["fromDt", rowNo].Value = rst.FromDate;
            _dgvSimList["toDt", rowNo].Value = rst.ToDate;
            _dgvSimList["cmt", rowNo].Value = rst.Comment;
            _dgvSimList["xlsPath", rowNo].Value = rst.XlsFilePath;
        }

        private void _dgvSimList_SelectionChanged(object sender, EventArgs e)
        {
            // Returns when the event fires with no row selected.
            if (_dgvSimList.SelectedRows.Count == 0)
            {
                return;
            }

            int selRowNo = _dgvSimList.SelectedRows[0].Index;
            // Picking a row makes its name the save name, which the duplicate search in the OK
            // handler then finds, leading to the overwrite question.
            _txtSimName.Text = (String)_dgvSimList["rstName", selRowNo].Value;
            _txtSimCmt.Text = (String)_dgvSimList["cmt", selRowNo].Value;

        }

        private void _btnCancel_Click(object sender, EventArgs e)
        {
            _isOkClicked = false;
            Close();
        }

        /// <summary>
        /// 保存ボタンOK処理
        /// </summary>
        private void _btnOk_Click(object sender, EventArgs e)
        {
            //「新規作成」は使われないようチェック
            if (_txtSimName.Text.Trim().Equals("新規作成"))
            {
                // A fixed reserved name is refused first. Like the two checks after it, this
                // compares trimmed text, shows an error and keeps the dialog open.
                MsgUtil.ShowMessage(CommonConst.ERR_039, "エラー");
                return;
            }

            //名称がブランクの時はエラー
            if (_txtSimName.Text.Trim().Length == 0)
            {
                MsgUtil.ShowMessage(CommonConst.ERR_040, "エラー");
                return;
            }

            //現在の結果名称と同じものはエラー
            if (_txtSimName.Text.Trim().Equals(this._currentSimName))
            {
                // The result that is open now cannot be saved again under its own name.
                MsgUtil.ShowMessage(CommonConst.ERR_041, "エラー");
                return;
            }

            //同名チェック(あれば中断)
            bool bRst = false;
            // Stops at the first row whose name matches and stores that row's xlsPath; rows with a
            // null name are skipped.
            for (int i = 0; i < _dgvSimList.Rows.Count && !bRst; i++)
            {
                String rstName = (String)(_dgvSimList["rstName", i].Value);
                if (rstName != null)
                {
                    if (rstName.Equals(_txtSimName.Text.Trim()))
                    {
                        this._overwriteXlsPath = (String)(_dgvSimList["xlsPath", i].Value);
                        bRst = true;
                    }
                }
            }

            if (bRst)
            {
                //同名チェックにかかったとき
                // Yesで上書きを、Noで中断を選択する
                DialogResult res = MsgUtil.ShowYesNoSelectMessage(CommonConst.INF_030,
                                        "警告");
                // Any answer other than Yes leaves the dialog open with nothing marked as
                // accepted.
                if (res != DialogResult.Yes)
                {
                    return;
                }
                _isOverwrite = true;
            }
            else
            {
                // A name with no match in the list is saved as a new result.
                _isOverwrite = false;
            }

            // Set only after every check has passed, just before the dialog closes.
            _isOkClicked = true;
            Close();
        }
    }
}
