/*
 * Lists the saved results for the project and simulation names given to the constructor, and
 * collects the name and comment to save the current result under. The list comes from McExecApp
 * through AppLogicFactory and is read again after each delete. Picking a row copies its name and
 * comment into the input boxes. Save and Open only close the form after their checks pass. Once
 * the form has closed, the caller reads IsSaveClicked or IsOpenClicked, then GetMcSaveName and
 * GetMcSaveCmt.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MelbeNor.app.mc;
using MelbeNor.beans.mc;
using MelbeNor.constant;
using MelbeNor.utils;
using SOLDEVIA.AppLogic;

namespace MelbeNor.frm.mc
{
    /// <summary>
    /// モンテカルロシミュレーション結果の保存名称入力/保存済み結果一覧画面
    /// </summary>
    public partial class FrmMcResultList : Form
    {
        /// <summary>
        /// Set to true only by a save that passed validation. Closing through Cancel or the window
        /// frame leaves it false.
        /// </summary>
        private bool _isSaveClicked = false;
        private bool _isOpenClicked = false;
        private string _projNm = "";
        private string _simNm = "";

        public FrmMcResultList(string projNm, string simNm)
        {
            InitializeComponent();

            // Stored before InitResultList runs, because the list query and later deletes are
            // keyed by these two names.
            _projNm = projNm;
            _simNm = simNm;
            _lblPjName.Text = projNm;
            _lblSimName.Text = simNm;

            InitResultList();
        }

        public bool IsSaveClicked()
        {
            return _isSaveClicked;
        }

        /// <summary>
        /// 保存済み結果を開く場合（開くボタンを表示する）
        /// </summary>
        public void EnableOpen()
        {
            _btnOpen.Visible = true;
        }

        public bool IsOpenClicked()
        {
            return _isOpenClicked;
        }

        public string GetMcSaveName()
        {
            // The name is trimmed, so the blank check and duplicate check in the save handler see
            // it without surrounding spaces. The comment below is returned exactly as typed.
            return _txtMcName.Text.Trim();
        }

        public string GetMcSaveCmt()
        {
            return _txtMcCmt.Text;
        }

        /// <summary>
        /// 保存済みモンテカルロ結果一覧の初期化
        /// </summary>
        private void InitResultList()
        {
            McExecApp mcExecApp = (McExecApp)AppLogicFactory.GetInstance(
                "MelbeNor", "MelbeNor.app.mc.McExecApp");
            List<McResultInfo> results = mcExecApp.GetMcResultBaseInfo(_projNm, _simNm);

            // The grid is rebuilt from scratch, so a reload after a delete drops the removed row.
            _dgvMcList.Rows.Clear();
            for (int i = 0; i < results.Count; i++)
            {
                _dgvMcList.Rows.Add(results[i].McName, results[i].McComment,
                    results[i].CreatedDate, results[i].SamplesCount.ToString());
            }
            // Leaves no row selected after filling, so Delete and Open need an explicit pick by
            // the user.
            _dgvMcList.ClearSelection();
        }

        private void _dgvMcList_SelectionChanged(object sender, EventArgs e)
        {
            // The event also fires when the selection is cleared or the rows are removed, with
            // nothing selected, so those cases are ignored.
            if (_dgvMcList.SelectedRows.Count == 0)
            {
                return;
            }

            // 選択した結果の名称、説明を入力欄に写す（上書き保存用）
            int selRowNo = _dgvMcList.SelectedRows[0].Index;
            _txtMcName.Text = (string)_dgvMcList["mcName", selRowNo].Value;
            _txtMcCmt.Text = (string)_dgvMcList["cmt", selRowNo].Value;
        }

        /// <summary>
        /// 保存ボタン
        /// </summary>
        private void _btnOk_Click(object sender, EventArgs e)
        {
            // Checks run in order: blank name, reserved default name, then existing name. The
            // first failing check stops the save.
            string name = GetMcSaveName();
            //名称がブランクの時はエラー
            if (name.Length == 0)
            {
                MsgUtil.ShowMessage("シミュレーション結果の保存名称を入力してください。", "エラー");
                return;
            }
            //デフォルト値の名称は使えない
            if (name.Equals(CommonConst.DFT_SIM_NAME))
            {
                MsgUtil.ShowMessage(CommonConst.ERR_039, "エラー");
                return;
            }

            //同名チェック(あれば上書き確認)
            for (int i = 0; i < _dgvMcList.Rows.Count; i++)
            {
                // Exact, case-sensitive match against the listed names. For example, typing " run1
                // " trims to "run1", which matches a row "run1" and asks before overwriting.
                if (name.Equals((string)_dgvMcList["mcName", i].Value))
                {
                    DialogResult res = MsgUtil.ShowYesNoSelectMessage(
                        "入力した保存名称のシミュレーション結果は既に存在しています。\n上書きをして良いでしょうか？", "警告");
                    if (res != DialogResult.Yes)
                    {
                        return;
                    }
                    // Only one confirmation is needed, so the loop stops at the first match.
                    break;
                }
            }

            _isSaveClicked = true;
            Close();
        }

        /// <summary>
        /// 削除ボタン
        /// </summary>
        private void _btnDelete_Click(object sender, EventArgs e)
        {
            if (_dgvMcList.SelectedRows.Count == 0)
            {
                MsgUtil.ShowMessage(CommonConst.ERR_036, "エラー");
                return;
            }
            if (MsgUtil.ShowYesNoSelectMessage(CommonConst.INF_015, "確認") != DialogResult.Yes)
            {
                return;
            }

            // The row's name identifies the result to delete within this project and simulation.
            int selRowNo = _dgvMcList.SelectedRows[0].Index;
            McExecApp mcExecApp = (McExecApp)AppLogicFactory.GetInstance(
                "MelbeNor", "MelbeNor.app.mc.McExecApp");
            mcExecApp.DeleteMcResult(_projNm, _simNm, (string)_dgvMcList["mcName", selRowNo].Value);

            // Reloading clears the selection, but the input boxes keep whatever text they held.
            InitResultList();
        }

        /// <summary>
        /// 開くボタン
        /// </summary>
        private void _btnOpen_Click(object sender, EventArgs e)
        {
            // Open is refused without a selected row. The button is shown only after EnableOpen.
            if (_dgvMcList.SelectedRows.Count == 0)
            {
                MsgUtil.ShowMessage(CommonConst.ERR_035, "エラー");
                return;
            }
            _isOpenClicked = true;
            Close();
        }

        private void _btnCancel_Click(object sender, EventArgs e)
        {
            // Makes sure the caller sees no save request.
            _isSaveClicked = false;
            Close();
        }
    }
}
