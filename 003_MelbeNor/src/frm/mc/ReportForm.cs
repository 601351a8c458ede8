/*
 * Shows a modal report made of an item name, a chart image and a text summary, and can write that
 * report into the active Excel workbook. ShowSensReport builds the summary from sensitivity values
 * rounded to two decimals, and ShowHistReport builds it from each input item's distribution; both
 * end in ShowDialog. Saving clears the first worksheet, writes the summary one line per row in
 * column A and pastes the image below it through the clipboard. It then sets the flag that IsSaved
 * returns, so the caller can check the outcome after the dialog closes.
 */
#region Using Directives

using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using MelbeNor.beans;
using MelbeNor.beans.mc;
using Range = Microsoft.Office.Interop.Excel.Range;
using Sheets = Microsoft.Office.Interop.Excel.Sheets;
using XlSheetVisibility = Microsoft.Office.Interop.Excel.XlSheetVisibility;
using Workbook = Microsoft.Office.Interop.Excel.Workbook;
using Worksheet = Microsoft.Office.Interop.Excel.Worksheet;

#endregion

namespace MelbeNor.frm.mc
{
    public class ReportForm : Form
    {
        #region Fields

        private Label lblReport;
        private IContainer components;
        private PictureBox picReport;
        private Label label1;
        private Label lblItemName;
        /// <summary>
        /// Excel wrapper given at construction; its active workbook supplies the sheet names for
        /// the combo and the sheet that saving writes to.
        /// </summary>
        private ExcelApp _xlsApp;
        private Button btnSave;
        private Button btnCancel;
        private Label label2;
        private ComboBox _cmbSheetNm;
        private Label label3;
        private TextBox _txtNewSheetNm;
        /// <summary>
        /// Becomes true only after saveReport returns true; it stays false when the dialog is
        /// closed with cancel or the window's close box.
        /// </summary>
        private bool _isSaved;

        #endregion

        #region Public Constructors

        public ReportForm(ExcelApp xlsApp)
        {
            InitializeComponent();
            _xlsApp = xlsApp;
        }

        #endregion

        #region Public Properties/Indexers

        public bool IsSaved()
        {
            return _isSaved;
        }

        #endregion

        #region Protected Methods

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if ((components != null))
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Private Methods

        private void HistReportForm_Load(object sender, EventArgs e)
        {
        }

        private void label1_Click(object sender, EventArgs e)
        {
        }

        public void ShowSensReport(string evalItmNm, ArrayList sensList, Image img, bool bDispAbs)
        {
            lblItemName.Text = evalItmNm;

            SetSheetsPullDown();

            lblReport.Text = "";
            lblReport.Text = "評価対象項目：" + evalItmNm + "\n";
            for (int i = 0; i < sensList.Count; i++)
            {
                var inpNm = (CodeNameParam) sensList[i];

                lblReport.Text += "  相関項目：" + inpNm.Name + "  感度：";

                if (bDispAbs)
                {
                    // Multiplying by 100, rounding and dividing keeps two decimals, so "-0.456"
                    // gives 0.46 here and -0.46 in the else branch. Math.Round rounds halves to
                    // even, so 0.125 becomes 12.5, then 12, then 0.12.
                    double absVal = Math.Round(Math.Abs(double.Parse(inpNm.Value))*100)/100;
                    lblReport.Text += absVal + "\n\n";
                }
                else
                {
                    double val = Math.Round((double.Parse(inpNm.Value))*100)/100;
                    lblReport.Text += val + "\n\n";
                }
            }
            picReport.Image = img;

            ShowDialog();
        }

        private void SetSheetsPullDown()
        {
            string[] sheets = getExcelSheetNameList();
            // The blank first entry is index 0, which _txtNewSheetNm_TextChanged selects to clear
            // the sheet choice.
            _cmbSheetNm.Items.Add("");
            for (int row = 0; row < sheets.Length; row++)
            {
                _cmbSheetNm.Items.Add(sheets[row]);
            }
        }

        public void ShowHistReport(OutputItem outItem, EvalItems evalItem, Image img)
        {
            lblItemName.Text = outItem.Title;

            lblReport.Text = "";

            int inpCount = evalItem.getEvalInpItemCount();

            for (int ind = 0; ind < inpCount; ind++)
            {
                InputItem inpItme = evalItem.getInputEvalItemAt(ind);
                IfParamDistri distri = inpItme.Parameter;
                string desc = distri.getDescription(3);

                lblReport.Text += inpItme.Title + "\n";
                lblReport.Text += "  分布：" + distri.getDistriType().Name + "\n";
                lblReport.Text += "    " + desc + "\n\n";
            }

            picReport.Image = img;

            ShowDialog();
        }

        private string[] getExcelSheetNameList()
        {
            Workbook book = _xlsApp.GetActiveBook();
            Sheets sheets = book.Sheets;

            var al = new ArrayList();

            // Excel collections are 1-based, so the loop runs from 1 through Count. Hidden and
            // very hidden sheets are left out.
            for (int i = 1; i <= sheets.Count; i++)
            {
                Worksheet sheet = sheets[i];
                XlSheetVisibility vis = sheet.Visible;
                if (vis == XlSheetVisibility.xlSheetVisible)
                {
                    al.Add(sheet.Name);
                }
            }

            var names = new string[al.Count];

            for (int i = 0; i < al.Count; i++)
            {
                names[i] = (string) al[i];
            }

            return names;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            String shtNm = "";
            Worksheet sheet = null;
            Workbook book = _xlsApp.GetActiveBook();
            // The target is always the first worksheet of the active workbook, and the combo box
            // and new-sheet text box are not read.
            sheet = book.Worksheets[1];
            shtNm = sheet.Name;
            if (sheet == null)
            {
                MessageBox.Show("シート名が「" + shtNm + "」のシートは見つかりません。");
                return;
            }

            bool ret = saveReport(sheet);

            if (ret)
            {
                _isSaved = true;
                Close();
            }
        }

        private bool saveReport(Worksheet sheet)
        {
            // Any used content is deleted so the report lands on a cleared sheet, and writing
            // starts at row 2 in either branch.
            int row = sheet.UsedRange.Rows.Count;
            if (row > 0)
            {
                sheet.UsedRange.Delete(Missing.Value);
                row = 0;
            }

            row += 2;

            string text = lblReport.Text;
            // Each piece between '\n' characters becomes one row in column A, blank pieces
            // included. A sensitivity report with one related item splits into 4 pieces that fill
            // rows 2 to 5, so row ends at 6, plus 2 gives 8, and the image goes to A8:B9.
            string[] lines = text.Split('\n');
            for (int i = 0; i < lines.Length; i++)
            {
                sheet.Cells[row, 1].value = lines[i];
                row++;
            }
            row += 2;

            // クリップボードにコピー
            Clipboard.SetDataObject(picReport.Image);
            // The clipboard's contents are replaced by the chart image, and Paste places the image
            // with its top-left corner at this range.
            string range = "A" + row + ":B" + (row + 1);
            Range pasteRange = sheet.Range[range, Type.Missing];
            sheet.Paste(pasteRange, false);

            return true;
        }

        private void _cmbSheetNm_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Choosing a sheet clears the new-sheet name. That fires TextChanged with empty text,
            // which does nothing, so the two handlers never loop.
            _txtNewSheetNm.Text = "";
        }

        private void _txtNewSheetNm_TextChanged(object sender, EventArgs e)
        {
            // A non-empty new-sheet name resets the combo to its blank entry, so only one
            // destination can be filled in at a time.
            if (_txtNewSheetNm.Text != "")
            {
                _cmbSheetNm.SelectedIndex = 0;
                _cmbSheetNm.Text = "";
            }
        }

        #endregion

        #region InitializeComponent()

        /// <summary>
        /// The sheet-choice label, combo and text box are created hidden, so the user sees only the
        /// item name, chart, summary and the two buttons.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof (ReportForm));
            lblReport = new Label();
            picReport = new PictureBox();
            label1 = new Label();
            lblItemName = new Label();
            btnSave = new Button();
            btnCancel = new Button();
            label2 = new Label();
            _cmbSheetNm = new ComboBox();
            label3 = new Label();
            _txtNewSheetNm = new TextBox();
            ((System.ComponentModel.ISupportInitialize) (picReport)).BeginInit();
            SuspendLayout();
            // 
            // lblReport
            // 
            lblReport.BorderStyle = BorderStyle.Fixed3D;
            lblReport.Location = new Point(45, 274);
            lblReport.Name = "lblReport";
            lblReport.Size = new Size(405, 279);
            lblReport.TabIndex = 0;
            lblReport.Text = "label1";
            // 
            // picReport
            // 
            picReport.BorderStyle = BorderStyle.Fixed3D;
            picReport.Location = new Point(45, 74);
            picReport.Name = "picReport";
            picReport.Size = new Size(326, 190);
            picReport.SizeMode = PictureBoxSizeMode.Zoom;
            picReport.TabIndex = 1;
            picReport.TabStop = false;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(30, 20);
            label1.Name = "label1";
            label1.Size = new Size(53, 12);
            label1.TabIndex = 2;
            label1.Text = "評価対象";
            label1.Click += label1_Click;
            // 
            // lblItemName
            // 
            lblItemName.BorderStyle = BorderStyle.Fixed3D;
            lblItemName.Location = new Point(89, 18);
            lblItemName.Name = "lblItemName";
            lblItemName.Size = new Size(134, 42);
            lblItemName.TabIndex = 3;
            lblItemName.Text = "label2";
            // 
            // btnSave
            // 
            btnSave.Location = new Point(287, 563);
            btnSave.Name = "btnSave";
            btnSave.Size = new Size(75, 23);
            btnSave.TabIndex = 4;
            btnSave.Text = "保存";
            btnSave.UseVisualStyleBackColor = true;
            btnSave.Click += btnSave_Click;
            // 
            // btnCancel
            // 
            btnCancel.Location = new Point(375, 563);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 23);
            btnCancel.TabIndex = 5;
            btnCancel.Text = "キャンセル";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += btnCancel_Click;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(230, 20);
            label2.Name = "label2";
            label2.Visible = false;
            label2.Size = new Size(69, 12);
            label2.TabIndex = 6;
            label2.Text = "保存先シート";
            // 
            // _cmbSheetNm
            // 
            _cmbSheetNm.FormattingEnabled = true;
            _cmbSheetNm.Location = new Point(304, 17);
            _cmbSheetNm.Visible = false;
            _cmbSheetNm.Name = "_cmbSheetNm";
            _cmbSheetNm.Size = new Size(196, 20);
            _cmbSheetNm.TabIndex = 7;
            _cmbSheetNm.SelectedIndexChanged += _cmbSheetNm_SelectedIndexChanged;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(230, 48);
            label3.Name = "label3";
            label3.Visible = false;
            label3.Size = new Size(57, 12);
            label3.TabIndex = 8;
            label3.Text = "新規シート";
            // 
            // _txtNewSheetNm
            // 
            _txtNewSheetNm.Location = new Point(306, 44);
            _txtNewSheetNm.Name = "_txtNewSheetNm";
            _txtNewSheetNm.Visible = false;
            _txtNewSheetNm.Size = new Size(193, 19);
            _txtNewSheetNm.TabIndex = 9;
            _txtNewSheetNm.TextChanged += _txtNewSheetNm_TextChanged;
            // 
            // ReportForm
            // 
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(587, 593);
            Controls.Add(_txtNewSheetNm);
            Controls.Add(label3);
            Controls.Add(_cmbSheetNm);
            Controls.Add(label2);
            Controls.Add(btnCancel);
            Controls.Add(btnSave);
            Controls.Add(lblItemName);
            Controls.Add(label1);
            Controls.Add(picReport);
            Controls.Add(lblReport);
            Icon = ((Icon) (resources.GetObject("$this.Icon")));
            Name = "ReportForm";
            StartPosition = FormStartPosition.CenterParent;
            Text = "ReportForm";
            Load += HistReportForm_Load;
            ((System.ComponentModel.ISupportInitialize) (picReport)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
