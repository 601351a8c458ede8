/*
 * Dialog that collects a start and end fiscal period, plus an output amount unit and, in input
 * mode, a project whose item structure is reused. The caller constructs it with initial periods
 * and the mode, may call EnableCmt or SetSinglePeriodMode, then calls the custom ShowDialog, which
 * loads the project's periods through ProjectApp, fills the combo boxes and blocks modally. On OK
 * the entries are checked and copied into fields. After the dialog closes, the caller reads
 * BtnPressedState before trusting FromPeriod, ToPeriod, UnitValue, UnitName or GetSelectedProject.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using SOLDEVIA.AppLogic;
using MelbeNor.app;
using MelbeNor.beans;
using MelbeNor.constant;
using MelbeNor.utils;

namespace MelbeNor.frm {
    /// <summary>
    /// 期間選択画面。
    /// 入力モード：開始・終了決算期（年月入力可）と科目構成を流用するプロジェクトを選択する。
    /// 帳票モード：プロジェクトの決算期から開始・終了決算期と出力単位を選択する。
    /// </summary>
    public partial class FrmPeriodRange : Form {
        private String _pjName = "";
        private String _initFrom = null;
        private String _initTo = null;
        private bool _isInputMode = false;
        private bool _isSinglePeriod = false;
        /// <summary>
        /// Becomes OK only after _btnOk_Click passes validation, so closing with the title-bar
        /// button still reports Cancel.
        /// </summary>
        private DialogResult _btnPressedState = DialogResult.Cancel;
        private String _fromPeriod = "";
        private String _toPeriod = "";
        /// <summary>
        /// ShowDialog first sets this to the project's unit, and OK overwrites it with the
        /// displayed name of the selected unit.
        /// </summary>
        private String _unitName = "";
        /// <summary>
        /// Keeps 1 until OK stores the selected unit's multiplier.
        /// </summary>
        private long _unitValue = 1;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="fromPeriod">初期の開始決算期（無い場合 null）</param>
        /// <param name="toPeriod">初期の終了決算期（無い場合 null）</param>
        /// <param name="pjName">プロジェクト名</param>
        /// <param name="isInputMode">true:実績入力用 / false:帳票出力用</param>
        public FrmPeriodRange(String fromPeriod, String toPeriod, String pjName, bool isInputMode) {
            InitializeComponent();
            _initFrom = fromPeriod;
            _initTo = toPeriod;
            _pjName = pjName;
            _isInputMode = isInputMode;
        }

        public DialogResult BtnPressedState {
            get { return _btnPressedState; }
        }

        public String FromPeriod {
            get { return _fromPeriod; }
        }

        public String ToPeriod {
            get { return _toPeriod; }
        }

        public long UnitValue {
            get { return _unitValue; }
        }

        public String UnitName {
            get { return _unitName; }
        }

        /// <summary>
        /// 入力時の説明を表示する
        /// </summary>
        public void EnableCmt() {
            _lblCmt.Visible = true;
        }

        /// <summary>
        /// 単一決算期の選択にする（終了決算期＝開始決算期）
        /// </summary>
        public void SetSinglePeriodMode() {
            // Only takes effect if called before ShowDialog, which reads the flag to hide the end
            // combo. OK then copies the start period into the end.
            _isSinglePeriod = true;
        }

        /// <summary>
        /// 科目構成を流用するプロジェクト名を返す。未選択は空文字。
        /// </summary>
        public String GetSelectedProject() {
            if (_cmbProject.SelectedItem == null) {
                return "";
            }
            return _cmbProject.SelectedItem.ToString();
        }

        /// <summary>
        /// 画面を表示する
        /// </summary>
        /// <param name="pjName">プロジェクト名</param>
        /// <param name="unitName">プロジェクトの金額単位</param>
        /// <param name="isFixedRange">true:初期の決算期から変更不可</param>
        /// <param name="isUnitSel">true:出力単位を選択する</param>
        public void ShowDialog(String pjName, String unitName, bool isFixedRange, bool isUnitSel) {
            // Replaces the project name given to the constructor. InitProjComb uses it to exclude
            // this project from the reuse list.
            _pjName = pjName;
            _unitName = unitName;

            ProjectApp app = (ProjectApp)AppLogicFactory.GetInstance("MelbeNor", "MelbeNor.app.ProjectApp");
            // Both combos are filled from this one list of the project's periods.
            List<String> periodList = app.GetPeriodList(_pjName).GetPeriodList();
            InitPeriodCombox(_cmbFrom, periodList, _initFrom);
            InitPeriodCombox(_cmbTo, periodList, _initTo);
            _cmbFrom.Enabled = !isFixedRange;
            _cmbTo.Enabled = !isFixedRange;
            _lblTo.Visible = !_isSinglePeriod;
            _cmbTo.Visible = !_isSinglePeriod;
            if (_isSinglePeriod) {
                _lblFrom.Text = "決算期";
            }

            _lblProject.Visible = _isInputMode;
            _cmbProject.Visible = _isInputMode;
            if (_isInputMode) {
                InitProjComb(_cmbProject);
            }

            // Runs even when the unit combo is hidden, because _btnOk_Click always parses
            // _cmbUnit.SelectedValue. A hidden combo still yields the project's own unit.
            InitUnitComb(unitName);
            _lblUnit.Visible = isUnitSel;
            _cmbUnit.Visible = isUnitSel;

            // The return value is discarded, so callers rely on BtnPressedState instead.
            base.ShowDialog();
        }

        #region private method

        /// <summary>
        /// 決算期ComboBoxを初期化する。入力モードでは年月を直接入力できる。
        /// </summary>
        private void InitPeriodCombox(ComboBox cmb, List<String> periodList, String initPeriod) {
            // DropDown lets the user type a year-month that is not yet in the list. DropDownList
            // in report mode allows only existing periods.
            cmb.DropDownStyle = _isInputMode ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
            cmb.Items.Clear();
            foreach (String period in periodList) {
                cmb.Items.Add(period);
            }

            // Example: with init "2012/03" in the list, it is selected. In input mode with an
            // unlisted init, the text is typed in as is. In report mode with a null or unlisted
            // init, the start combo takes the first period and the end combo the last.
            if (initPeriod != null && cmb.Items.Contains(initPeriod)) {
                cmb.SelectedItem = initPeriod;
            } else if (_isInputMode) {
                cmb.Text = (initPeriod == null) ? "" : initPeriod;
            } else if (cmb.Items.Count > 0) {
                // 初期値が無い場合は、開始は最初、終了は最後の決算期
                cmb.SelectedIndex = (cmb == _cmbFrom) ? 0 : cmb.Items.Count - 1;
            }
        }

        /// <summary>
        /// 流用プロジェクトComboBoxを初期化する。先頭の空欄は流用しない。
        /// </summary>
        private void InitProjComb(ComboBox cmb) {
            ProjectApp prjApp = (ProjectApp)AppLogicFactory.GetInstance("MelbeNor", "MelbeNor.app.ProjectApp");
            List<String> projList = prjApp.GetProjectList();

            cmb.Items.Clear();
            // The blank first entry means no project is reused, and GetSelectedProject returns ""
            // for it.
            cmb.Items.Add("");
            foreach (String nm in projList) {
                if (!nm.Equals(_pjName)) {
                    cmb.Items.Add(nm);
                }
            }
            cmb.SelectedIndex = 0;
        }

        /// <summary>
        /// 出力単位ComboBoxを初期化する。IDは単位の倍数。
        /// </summary>
        private void InitUnitComb(String unitName) {
            DataTable tbl = new DataTable();
            tbl.Columns.Add("ID", typeof(String));
            tbl.Columns.Add("NAME", typeof(String));
            // ID holds the multiplier as a string, e.g. 千円 maps to "1000", which OK parses into
            // UnitValue 1000.
            String[,] units = { { "1", "円" }, { "100", "百円" }, { "1000", "千円" },
                                { "10000", "万円" }, { "100000", "十万円" }, { "1000000", "百万円" } };
            int selIdx = 0;
            for (int i = 0; i < units.GetLength(0); i++) {
                DataRow row = tbl.NewRow();
                row["ID"] = units[i, 0];
                row["NAME"] = units[i, 1];
                tbl.Rows.Add(row);
                // If unitName matches no entry, selIdx stays 0 and the unit defaults to 円.
                if (units[i, 1].Equals(unitName)) {
                    selIdx = i;
                }
            }
            tbl.AcceptChanges();

            _cmbUnit.DataSource = tbl;
            _cmbUnit.DisplayMember = "NAME";
            _cmbUnit.ValueMember = "ID";
            _cmbUnit.SelectedIndex = selIdx;
        }

        private void _btnOk_Click(object sender, EventArgs e) {
            String from = _cmbFrom.Text.Trim();
            String to = _isSinglePeriod ? from : _cmbTo.Text.Trim();

            // Emptiness is checked before format, so a blank entry shows ERR_001 rather than
            // ERR_002. Only the format is validated, not the order of the two periods.
            if (from.Length == 0 || to.Length == 0) {
                MsgUtil.ShowMessage(CommonConst.ERR_001, "エラー");
                return;
            }
            if (!FormatUtil.CheckPeriod(from) || !FormatUtil.CheckPeriod(to)) {
                MsgUtil.ShowMessage(CommonConst.ERR_002, "エラー");
                return;
            }

            _fromPeriod = from;
            _toPeriod = to;
            _unitName = _cmbUnit.Text;
            // SelectedValue is the ID column of the bound DataTable.
            _unitValue = long.Parse(_cmbUnit.SelectedValue.ToString());
            _btnPressedState = DialogResult.OK;
            this.Close();
        }

        private void _btnCancel_Click(object sender, EventArgs e) {
            _btnPressedState = DialogResult.Cancel;
            this.Close();
        }

        #endregion
    }
}
