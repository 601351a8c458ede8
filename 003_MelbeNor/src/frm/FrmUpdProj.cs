/*
 * Dialog that names a project and picks its amount unit. An empty or null name switches the title
 * and button to creation mode. The unit combo is filled from a fixed table whose ID is the
 * multiplier and whose NAME is the label. After the dialog closes, the caller reads IsOkClicked,
 * GetProjectName, GetUnitValue and GetUnitName.
 */
using System;
using System.Data;
using System.Windows.Forms;
using MelbeNor.app;
using MelbeNor.beans;
namespace MelbeNor.frm {
    public partial class FrmUpdProj : Form {
        public FrmUpdProj(String projName, String unitName) {
            InitializeComponent();
            // Must be set before InitUnitComb. Otherwise its index changes (1, then 0) would
            // overwrite _unitName with "円" and then "", and SelectValueUnit would then always pick
            // row 0.
            this._bInitProc = true;
            if (projName != null && !projName.Equals("")) {
                this._projName = projName;
                // In creation mode _unitName keeps its default "円", so row 1 is selected and
                // _unitValue becomes 1.
                this._unitName = unitName;
                _txtProjNm.Text = this._projName;
            } else {
                this.Text = "プロジェクト新規作成";
                this._btnOk.Text = "作成";
            }

            InitUnitComb();
            // If no NAME matches, the selection stays at row 0. _unitValue then becomes 0, while
            // _unitName keeps the passed text.
            SelectValueUnit(_unitName);
            // Parsed from the ID column. For example, "千円" has ID "1000", which gives 1000.
            this._unitValue = double.Parse(_cmbUnit.SelectedValue.ToString());
            this._bInitProc = false;
        }

        public String GetProjectName() {
            return this._projName;
        }

        public double GetUnitValue() {
            return this._unitValue;
        }

        public String GetUnitName() {
            return this._unitName;
        }

        private void SelectValueUnit(String unitName) {
            DataTable dt = (DataTable)_cmbUnit.DataSource;
            // The loop does not stop at a match, so the last matching row would win. The names
            // below are all distinct.
            for (int i = 0; i < dt.Rows.Count; i++) {
                DataRow dr = dt.Rows[i];
                if (unitName.Equals((String)dr["NAME"])) {
                    _cmbUnit.SelectedIndex = i;
                }
            }
        }

        private void InitUnitComb() {
            /* 金額単位ComboBox */
            DataTable tbl = new DataTable();
            tbl.Columns.Add("ID",typeof(String));
            tbl.Columns.Add("NAME");
            DataRow row = tbl.NewRow();
            row["ID"] = "0";
            row["NAME"] = "";
            tbl.Rows.Add(row);
            row = tbl.NewRow();
            row["ID"] = "1";
            row["NAME"] = "円";
            tbl.Rows.Add(row);
            row = tbl.NewRow();
            row["ID"] = "100";
            row["NAME"] = "百円";
            tbl.Rows.Add(row);
            row = tbl.NewRow();
            row["ID"] = "1000";
            row["NAME"] = "千円";
            tbl.Rows.Add(row);
            row = tbl.NewRow();
            row["ID"] = "10000";
            row["NAME"] = "万円";
            tbl.Rows.Add(row);
            row = tbl.NewRow();
            row["ID"] = "100000";
            row["NAME"] = "十万円";
            tbl.Rows.Add(row);
            row = tbl.NewRow();
            row["ID"] = "1000000";
            row["NAME"] = "百万円";
            tbl.Rows.Add(row);
            tbl.AcceptChanges();

            _cmbUnit.DataSource = tbl;
            _cmbUnit.DisplayMember = "NAME";
            _cmbUnit.ValueMember = "ID";
            // Leaves row 0 selected. Because _bInitProc is set, the change events this raises are
            // ignored.
            _cmbUnit.SelectedIndex = 1;
            _cmbUnit.SelectedIndex = 0;
        }

        private void _cmbUnit_SelectedIndexChanged(object sender, EventArgs e) {
            if (_bInitProc) return;
            // After start-up, every selection change updates the value and the name together. Text
            // is the displayed NAME.
            _unitValue = double.Parse(_cmbUnit.SelectedValue.ToString());
            _unitName = _cmbUnit.Text;
        }

        private void _btnOk_Click(object sender, EventArgs e) {
            // IsOkClicked returns this flag. Closing with the title-bar button leaves it false.
            this._isOk = true;
            this.Close();
        }

        private void _btnCancel_Click(object sender, EventArgs e) {
            this._isOk = false;
            this.Close();
        }

        public Boolean IsOkClicked() {
            return _isOk;
        }

        private void _txtProjNm_TextChanged(object sender, EventArgs e) {
            // Tracks the text box on every change, with no check for an empty name.
            this._projName = _txtProjNm.Text;
        }

    }

}
