/*
 * Edits the name and comment of one row of a simulation list grid that the caller owns, and writes
 * the changes both through SimMngApp and back into that same grid. The constructor copies the
 * row's rstName and cmt cells into the text boxes and keeps the grid and the row index. The OK
 * handler rejects a blank name and uses ValidateInput to see which values differ. A comment-only
 * change goes through UpdateSimCmt; a name change is first checked against every name in the grid,
 * then goes through UpdateSimName and, if needed, UpdateSimCmt. The grid must have rstName, cmt
 * and xlsPath columns, and the row index must stay valid while the dialog is open.
 */
using System;
using System.Windows.Forms;
using SOLDEVIA.AppLogic;
using SOLDEVIA.Util;
using MelbeNor.app;
using MelbeNor.constant;
using MelbeNor.utils;

namespace MelbeNor.frm
{
    /// <summary>
    /// 簡易シミュレーションの名称、コメント変更ダイアログ
    /// </summary>
    public partial class FrmSimNameEdit : Form
    {
        private String _projName = "";    //プロジェクト名
        /// <summary>
        /// Holds the caller's grid itself, so the cell writes in the OK handler change what the
        /// caller's list shows.
        /// </summary>
        private DataGridView _simListGv;  //簡易シミュレーションリスト
        private int _selRowNo;            //選択行


        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="projName"></param>
        /// <param name="selRowNo"></param>
        /// <param name="gv"></param>
        public FrmSimNameEdit(String projName, int selRowNo, DataGridView gv)
        {
            InitializeComponent();

            // A null cell leaves the text box empty instead of throwing.
            Object obj = gv["rstName", selRowNo].Value;

            if (obj != null)
            {
                _txtSimName.Text = obj.ToString();
            }

            obj = gv["cmt", selRowNo].Value;

            if (obj != null)
            {
                _txtCmt.Text = obj.ToString();
            }

            _simListGv = gv;
            _selRowNo = selRowNo;

            _projName = projName;
        }

        /// <summary>
        /// 確定ボタン押下
        /// </summary>
        private void _btnOk_Click(object sender, EventArgs e)
        {
            LogHelper.MethodBegin();

            bool bNameChanged = false, bCmtChanged = false;

            //空白チェック
            if (_txtSimName.Text.Trim().Length == 0)
            {
                // Checked before ValidateInput so an all-space name never reaches the duplicate
                // search or the update calls; the dialog stays open for another try.
                MsgUtil.ShowMessage(CommonConst.ERR_037,
                    CommonConst.MSG_TITLE_ERR);
                LogHelper.Info(CommonConst.ERR_037);
                LogHelper.MethodEnd();
                return;
            }

            //入力値チェック
            ValidateInput(out bNameChanged, out bCmtChanged);

            //何も変更がなかった時はエラーとする
            if (!bNameChanged && !bCmtChanged)
            {
                // Both trimmed values equal to the grid's values count as no change, so no update
                // is sent.
                MsgUtil.ShowMessage(CommonConst.ERR_046,
                    CommonConst.MSG_TITLE_ERR);
                LogHelper.Info(CommonConst.ERR_046);
                LogHelper.MethodEnd();
                return;
            }

            SimMngApp app = (SimMngApp)AppLogicFactory.GetInstance(
                "MelbeNor", "MelbeNor.app.SimMngApp");

            bool result = false;

            // Past the previous check at least one flag is set, so with the name unchanged the
            // comment must have changed and the inner block always runs.
            if (!bNameChanged)
            {
                if (bCmtChanged)
                {
                    try
                    {
                        // The unchanged name identifies the record whose comment is replaced.
                        result = app.UpdateSimCmt(_projName,
                            _txtSimName.Text.Trim(), _txtCmt.Text.Trim());

                        if (result)
                        {
                            _simListGv["cmt", _selRowNo].Value = _txtCmt.Text.Trim();
                        }
                    }
                    catch (Exception ex)
                    {
                        LogHelper.Error(ex.Message);
                        MsgUtil.ShowMessage(ex.Message, CommonConst.MSG_TITLE_ERR);
                        result = false;
                    }
                    // The dialog closes whether the update returned true, returned false or threw;
                    // the grid cell is updated only on true.
                    LogHelper.MethodEnd();
                    this.Close();
                    return;
                }
            }
            //簡易シミュレーション名称をチェックする

            //重名チェック
            bool bRst = false;
            // Stops at the first match. The edited row is scanned too, but its name differs from
            // the new text, so any match belongs to another simulation.
            for (int i = 0; i < _simListGv.Rows.Count && !bRst; i++)
            {
                String rstName = _simListGv["rstName", i].Value.ToString();

                if (rstName.Equals(_txtSimName.Text.Trim()))
                {
                    bRst = true;
                }
            }
            // On a duplicate the dialog stays open so the user can choose another name.
            if (bRst)
            {
                MsgUtil.ShowMessage(CommonConst.ERR_038,
                    CommonConst.MSG_TITLE_ERR);
                LogHelper.Info(CommonConst.ERR_038);
                LogHelper.MethodEnd();

                return;
            }

            try
            {
                // The old name is read from the grid, which still holds it here, so this call must
                // come before the grid cell is overwritten below.
                result = app.UpdateSimName(_projName,
                    _simListGv["rstName", _selRowNo].Value.ToString(), _txtSimName.Text.Trim());
                if (result)
                {
                    if (bCmtChanged)
                    {
                        // The comment is updated under the new name, so it runs only after the
                        // rename returned true.
                        result = app.UpdateSimCmt(_projName,
                            _txtSimName.Text.Trim(), _txtCmt.Text.Trim());
                    }
                }
                // True here only when the rename and, if requested, the comment update both
                // returned true.
                if (result)
                {
                    _simListGv["rstName", _selRowNo].Value = _txtSimName.Text.Trim();
                    _simListGv["cmt", _selRowNo].Value = _txtCmt.Text.Trim();
                    //保存先xlsパスも変更する
                    String filePath = (String)_simListGv["xlsPath", _selRowNo].Value;
                    // Keeps just the file name: for a path ending in \old\r.xls, fileNmOnly is
                    // r.xls; with no separator, pos is -1 and the whole string is kept.
                    int pos = filePath.LastIndexOf(System.IO.Path.DirectorySeparatorChar);
                    String fileNmOnly = filePath.Substring(pos + 1);

                    filePath = ProjectPathUtil.GetSimResultFolderPath (_projName,_txtSimName.Text.Trim());
                    // The folder for the new name and the file name are joined by plain
                    // concatenation, with no separator added here.
                    _simListGv["xlsPath", _selRowNo].Value = filePath + fileNmOnly;
                }
            }
            catch (Exception ex)
            {
                MsgUtil.ShowMessage(ex.Message, CommonConst.MSG_TITLE_ERR);
                LogHelper.Error(ex.Message);
            }
            // Unlike the blank, no-change and duplicate checks, which keep the dialog open, an
            // exception here still closes it.
            this.Close();
        }

        /// <summary>
        /// 入力値チェック
        /// </summary>
        /// <param name="bNameChanged"></param>
        /// <param name="bCmtChanged"></param>
        private void ValidateInput(out bool bNameChanged, out bool bCmtChanged)
        {
            bNameChanged = false;
            bCmtChanged = false;

            // Grid values are compared as stored and the text boxes are trimmed, and a null cell
            // counts as empty. For example, cell "A" with text " A " is unchanged, but cell "A "
            // with text "A" counts as changed.
            Object obj = _simListGv["rstName", _selRowNo].Value;
            String tmp = "";

            if (obj != null)
            {
                tmp = obj.ToString();
            }

            if (!tmp.Equals(_txtSimName.Text.Trim()))
            {
                bNameChanged = true;
            }

            obj = _simListGv["cmt", _selRowNo].Value;
            tmp = "";

            if (obj != null)
            {
                tmp = obj.ToString();
            }

            if (!tmp.Equals(_txtCmt.Text.Trim()))
            {
                bCmtChanged = true;
            }
        }


        /// <summary>
        /// 中止ボタン
        /// </summary>
        private void _btnCancel_Click(object sender, EventArgs e)
        {
            // Closes without calling SimMngApp or touching the grid.
            this.Close();
        }
    }
}
