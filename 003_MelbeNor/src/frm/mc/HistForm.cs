/*
 * Draws a histogram of one output item's evaluation results in a single chart series and greys out
 * the bins that fall in the lower and upper reliability tails. showEvalItem stores the item and
 * evaluation set, then calls setChartData; the redisplay button, the graph-type combo and chart
 * clicks call it again. setChartData fills the shared fields _histTotalCount and _dataPntCount and
 * names the series after itm.Title, so the tooltip, click and tornado handlers depend on a prior
 * draw. The lower, upper and range percentage boxes keep each other consistent when focus leaves
 * them, using range = upper − lower. Cumulative counts over the plotted bins turn those
 * percentages into counts and bin indexes.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections;
using System.Windows.Forms.DataVisualization.Charting;
using System.Drawing;


using MelbeNor.utils;
using MelbeNor.beans;
using MelbeNor.beans.mc;




namespace MelbeNor.frm.mc
{
    /// <summary>
    /// 管理リレー解析ヒストグラムフォーム
    /// </summary>
    public class HistForm : System.Windows.Forms.Form
    {
        private const string GP_TYPE_POINT = "Point";
        private const string GP_TYPE_LINE = "Line";
        private const string GP_TYPE_SPLINE = "Spline";
        private const string GP_TYPE_COLUMN = "Column";
        /// <summary>
        /// The switch in cmbGraphType_SelectedIndexChanged compares against this same constant, so
        /// the leading space in the text still matches.
        /// </summary>
        private const string GP_TYPE_SPLINE_AREA = " Spline Area";
        private const string GP_TYPE_PIE = "Pie";
        private const string GP_TYPE_RANGE_COLUMN = "Range Column";

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblItemName;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.DataVisualization.Charting.Chart evalChart;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cmbGraphType;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtRoundCoef;
        private System.Windows.Forms.Button btnDisp;
        private System.Windows.Forms.Label lblTrustArea;
        private System.Windows.Forms.TextBox txtTrustArea;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lblTrustMin;
        private System.Windows.Forms.Label lblTrustMax;
        private System.Windows.Forms.TextBox txtTrustMax;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtTrustMin;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Button btnRept;
        private System.Windows.Forms.Button _btnTornado;

        /// <summary>
        /// Chart type used by showEvalItem, the redisplay button and chart clicks. The combo
        /// handler draws with a local type and does not assign this field, so those later redraws
        /// still use this value.
        /// </summary>
        private System.Windows.Forms.DataVisualization.Charting.SeriesChartType _type = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Column;
        private OutputItem _itm;
        /// <summary>
        /// Number of histogram elements passed to getHistogram; replaced by itm.DivideCount in
        /// showEvalItem and by valid integer input in txtRoundCoef.
        /// </summary>
        private int _divCnt = 30;
        /// <summary>
        /// Number of bins plotted by the last setChartData; the click handler halves it to decide
        /// whether a click sets the lower or the upper bound.
        /// </summary>
        private double _dataPntCount = 0;
        /// <summary>
        /// Total count of the last histogram, used as the divisor for every percentage; it stays 0
        /// until setChartData gets past parameter validation.
        /// </summary>
        private double _histTotalCount = 0;
        /// <summary>
        /// Start at -1 so the first Leave on each box never equals the stored value and is always
        /// processed.
        /// </summary>
        private double _trustMin = -1;
        private double _trustMax = -1;
        private double _trustArea = -1;
        /// <summary>
        /// Stays null until the first showEvalItem call, which uses the null as a first-display
        /// flag.
        /// </summary>
        private EvalItems _evalItems = null;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public HistForm()
        {
            // Must run first because the combo box used below is created here.
            InitializeComponent();

            // 棒グラフを追加
            cmbGraphType.Items.Clear();
            cmbGraphType.Items.Add(HistForm.GP_TYPE_COLUMN);
            cmbGraphType.Items.Add(HistForm.GP_TYPE_SPLINE_AREA);
            // Selecting index 0 raises SelectedIndexChanged, but _itm is still null at that point,
            // so nothing is drawn yet.
            cmbGraphType.SelectedIndex = 0;

        }

        #region Windows Form Designer generated code
        protected override void Dispose(bool disposing)
        {
            // The component container is released only on an explicit Dispose, not from a
            // finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the initial reliability texts to 0, 100 and 100 and the element count to 31. It
        /// also wires the Leave and KeyPress handlers of the three reliability boxes and the
        /// chart's tooltip and click events.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HistForm));
            this.label1 = new System.Windows.Forms.Label();
            this.lblItemName = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.evalChart = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbGraphType = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtRoundCoef = new System.Windows.Forms.TextBox();
            this.btnDisp = new System.Windows.Forms.Button();
            this.lblTrustArea = new System.Windows.Forms.Label();
            this.txtTrustArea = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.lblTrustMin = new System.Windows.Forms.Label();
            this.lblTrustMax = new System.Windows.Forms.Label();
            this.txtTrustMax = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtTrustMin = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.btnRept = new System.Windows.Forms.Button();
            this._btnTornado = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.evalChart)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 27);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(47, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "項目名：";
            // 
            // lblItemName
            // 
            this.lblItemName.AutoSize = true;
            this.lblItemName.Location = new System.Drawing.Point(65, 27);
            this.lblItemName.Name = "lblItemName";
            this.lblItemName.Size = new System.Drawing.Size(58, 12);
            this.lblItemName.TabIndex = 1;
            this.lblItemName.Text = "item name";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(636, 523);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "終了";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // evalChart
            // 
            this.evalChart.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            chartArea1.Name = "ChartArea1";
            this.evalChart.ChartAreas.Add(chartArea1);
            legend1.Name = "Legend1";
            this.evalChart.Legends.Add(legend1);
            this.evalChart.Location = new System.Drawing.Point(31, 60);
            this.evalChart.Name = "evalChart";
            series1.ChartArea = "ChartArea1";
            series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.SplineArea;
            series1.Legend = "Legend1";
            series1.Name = "Series1";
            this.evalChart.Series.Add(series1);
            this.evalChart.Size = new System.Drawing.Size(762, 424);
            this.evalChart.TabIndex = 3;
            this.evalChart.GetToolTipText += new System.EventHandler<System.Windows.Forms.DataVisualization.Charting.ToolTipEventArgs>(this.evalChart_GetToolTipText);
            this.evalChart.MouseClick += new MouseEventHandler(evalChart_MouseClick);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(518, 27);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(61, 12);
            this.label2.TabIndex = 4;
            this.label2.Text = "図形タイプ：";
            this.label2.Visible = false;
            // 
            // cmbGraphType
            // 
            this.cmbGraphType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbGraphType.FormattingEnabled = true;
            this.cmbGraphType.Location = new System.Drawing.Point(590, 24);
            this.cmbGraphType.Name = "cmbGraphType";
            this.cmbGraphType.Size = new System.Drawing.Size(121, 20);
            this.cmbGraphType.TabIndex = 5;
            this.cmbGraphType.Visible = false;
            this.cmbGraphType.SelectedIndexChanged += new System.EventHandler(this.cmbGraphType_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(196, 27);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(99, 12);
            this.label3.TabIndex = 6;
            this.label3.Text = "ヒストグラム要素数：";
            // 
            // txtRoundCoef
            // 
            this.txtRoundCoef.Location = new System.Drawing.Point(298, 24);
            this.txtRoundCoef.Name = "txtRoundCoef";
            this.txtRoundCoef.Size = new System.Drawing.Size(100, 19);
            this.txtRoundCoef.TabIndex = 7;
            this.txtRoundCoef.Text = "31";
            this.txtRoundCoef.TextChanged += new System.EventHandler(this.txtRoundCoef_TextChanged);
            // 
            // btnDisp
            // 
            this.btnDisp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDisp.Location = new System.Drawing.Point(645, 595);
            this.btnDisp.Name = "btnDisp";
            this.btnDisp.Size = new System.Drawing.Size(75, 23);
            this.btnDisp.TabIndex = 8;
            this.btnDisp.Text = "再表示";
            this.btnDisp.UseVisualStyleBackColor = true;
            this.btnDisp.Click += new System.EventHandler(this.btnDisp_Click);
            // 
            // lblTrustArea
            // 
            this.lblTrustArea.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTrustArea.AutoSize = true;
            this.lblTrustArea.Location = new System.Drawing.Point(290, 495);
            this.lblTrustArea.Name = "lblTrustArea";
            this.lblTrustArea.Size = new System.Drawing.Size(71, 12);
            this.lblTrustArea.TabIndex = 9;
            this.lblTrustArea.Text = "信頼性範囲：";
            // 
            // txtTrustArea
            // 
            this.txtTrustArea.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTrustArea.Location = new System.Drawing.Point(366, 490);
            this.txtTrustArea.Name = "txtTrustArea";
            this.txtTrustArea.Size = new System.Drawing.Size(37, 19);
            this.txtTrustArea.TabIndex = 10;
            this.txtTrustArea.Text = "100";
            this.txtTrustArea.KeyPress += new KeyPressEventHandler(this.txtTrustArea_KeyPress);
            this.txtTrustArea.Leave += new EventHandler(this.txtTrustArea_Leave);
            // 
            // label5
            // 
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(402, 580);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(11, 12);
            this.label5.TabIndex = 11;
            this.label5.Text = "%";
            // 
            // lblTrustMin
            // 
            this.lblTrustMin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblTrustMin.AutoSize = true;
            this.lblTrustMin.Location = new System.Drawing.Point(89, 495);
            this.lblTrustMin.Name = "lblTrustMin";
            this.lblTrustMin.Size = new System.Drawing.Size(59, 12);
            this.lblTrustMin.TabIndex = 12;
            this.lblTrustMin.Text = "信頼下限：";
            // 
            // lblTrustMax
            // 
            this.lblTrustMax.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTrustMax.AutoSize = true;
            this.lblTrustMax.Location = new System.Drawing.Point(518, 495);
            this.lblTrustMax.Name = "lblTrustMax";
            this.lblTrustMax.Size = new System.Drawing.Size(59, 12);
            this.lblTrustMax.TabIndex = 13;
            this.lblTrustMax.Text = "信頼上限：";
            // 
            // txtTrustMax
            // 
            this.txtTrustMax.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTrustMax.Location = new System.Drawing.Point(575, 490);
            this.txtTrustMax.Name = "txtTrustMax";
            this.txtTrustMax.Size = new System.Drawing.Size(37, 19);
            this.txtTrustMax.TabIndex = 14;
            this.txtTrustMax.Text = "100";
            this.txtTrustMax.KeyPress += new KeyPressEventHandler(this.txtTrustMax_KeyPress);
            this.txtTrustMax.Leave += new EventHandler(this.txtTrustMax_Leave);
            // 
            // label8
            // 
            this.label8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(729, 577);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(11, 12);
            this.label8.TabIndex = 15;
            this.label8.Text = "%";
            // 
            // txtTrustMin
            // 
            this.txtTrustMin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtTrustMin.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtTrustMin.Location = new System.Drawing.Point(144, 490);
            this.txtTrustMin.Name = "txtTrustMin";
            this.txtTrustMin.Size = new System.Drawing.Size(37, 19);
            this.txtTrustMin.TabIndex = 16;
            this.txtTrustMin.Text = "0";
            this.txtTrustMin.KeyPress += new KeyPressEventHandler(this.txtTrustMin_KeyPress);
            this.txtTrustMin.Leave += new EventHandler(txtTrustMin_Leave);
            // 
            // label9
            // 
            this.label9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(185, 579);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(11, 12);
            this.label9.TabIndex = 17;
            this.label9.Text = "%";
            // 
            // btnRept
            // 
            this.btnRept.Anchor= ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRept.Location= new System.Drawing.Point(542, 523);
            this.btnRept.Name= "btnRept";
            this.btnRept.Size= new System.Drawing.Size(75, 23);
            this.btnRept.TabIndex= 18;
            this.btnRept.Text= "レポート出力";
            this.btnRept.UseVisualStyleBackColor= true;
            this.btnRept.Click += new EventHandler(this.btnRept_Click);
            // 
            // _btnTornado
            // 
            this._btnTornado.Anchor= ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnTornado.Location= new System.Drawing.Point(446, 523);
            this._btnTornado.Name= "_btnTornado";
            this._btnTornado.Size= new System.Drawing.Size(85, 23);
            this._btnTornado.TabIndex= 19;
            this._btnTornado.Text= "パラメータ範囲";
            this._btnTornado.UseVisualStyleBackColor= true;
            this._btnTornado.Click += new EventHandler(this._btnTornado_Click);
            // 
            // HistForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(822, 558);
            this.Controls.Add(this._btnTornado);
            this.Controls.Add(this.btnRept);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.txtTrustMin);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.txtTrustMax);
            this.Controls.Add(this.lblTrustMax);
            this.Controls.Add(this.lblTrustMin);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtTrustArea);
            this.Controls.Add(this.lblTrustArea);
            this.Controls.Add(this.btnDisp);
            this.Controls.Add(this.txtRoundCoef);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cmbGraphType);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.evalChart);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lblItemName);
            this.Controls.Add(this.label1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "HistForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "HistForm";
            this.Load += new System.EventHandler(this.HistForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.evalChart)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion


        /// <summary>
        /// 評価項目を設定する
        /// </summary>
        /// <param name="itm">評価項目オブジェクト</param>
        public void showEvalItem( OutputItem itm, EvalItems evalItm )
        {
            // Assigned before the text change below, because that raises txtRoundCoef_TextChanged,
            // which writes into _itm.DivideCount.
            _itm = itm;

            // On later calls the element count box keeps whatever the user typed, while _divCnt is
            // still reset from the item below.
            if (_evalItems == null)
            {
                // 初回表示時のみ(画面開始時)
                this.txtRoundCoef.Text = itm.DivideCount.ToString();
            }

            _evalItems = evalItm;

            _divCnt = itm.DivideCount;

            this.lblItemName.Text = itm.Title;
            // Redraws with the stored _type, not the combo selection, then shows the form
            // modelessly.
            setChartData(_itm, _type, _divCnt);            
            this.Show();
        }

        /// <summary>
        /// 表示するデータを設定する
        /// </summary>
        /// <param name="itm">評価項目オブジェクト</param>
        /// <param name="type">表示するグラフの種類</param>
        /// <param name="divCnt">要素数</param>
        private void setChartData(OutputItem itm, SeriesChartType type, int divCnt)
        {
            // Rebuilds a single series named after itm.Title; every later lookup in this form
            // indexes the series by that title.
            evalChart.Series.Clear();
            evalChart.Series.Add(itm.Title);

            evalChart.Series[itm.Title].ChartType = type;
            evalChart.Series[itm.Title].LegendText = itm.Title;
            evalChart.Series[itm.Title].IsVisibleInLegend = false;
            evalChart.Series[itm.Title].LabelToolTip = "#VALX, #VALY";
            EvalHistogram hist = itm.getHistogram(divCnt);

            //信頼性パラメータをチェック
            string errormsg = checkTrustParam();
            // On invalid reliability input the series is left empty, and _histTotalCount and
            // _dataPntCount keep their values from the previous draw.
            if(!errormsg.Equals(""))
            {
                MessageBox.Show(errormsg);
                return;
            }
            double trustParam = double.Parse(this.txtTrustArea.Text);

            this._histTotalCount = hist.TotalCount;  //確率用に総数を保持する

            //信頼性下限、信頼性上限値から、件数を決める
            int lowerTrustCount = this.GetLowerTrustValue();
            int upperTrustCount = this.GetUpperTrustValue();

            Hashtable h = hist.Histogram;
            ArrayList histArray = new ArrayList();
            // Each key is the bin's X value as a string and each value is its count; both are kept
            // as strings in CodeNameParam and parsed again below.
            foreach (string xvalueStr in h.Keys)
            {
                int yvalue = (int)h[xvalueStr];
                CodeNameParam param = new CodeNameParam(xvalueStr, yvalue.ToString());
                histArray.Add(param);
            }
            // The code below treats the sorted list as ascending X, with index 0 the smallest bin.
            histArray.Sort(new EvalResultComparer());

            // Sets the X-axis tick interval to three bin widths, measured from the first two bins.
            // For example, bins at 1.0 and 1.5 give an interval of 1.5. With two or fewer bins,
            // the axis settings from an earlier draw or the defaults remain.
            if (histArray.Count > 2)
            {
                CodeNameParam param = (CodeNameParam)histArray[0];
                double min = double.Parse(param.Name);
                param = (CodeNameParam)histArray[1];
                double max = double.Parse(param.Name);
                evalChart.ChartAreas[0].AxisX.Interval =
                    (max - min) * 3;
                evalChart.ChartAreas[0].AxisX.IntervalAutoMode = IntervalAutoMode.FixedCount;
                evalChart.ChartAreas[0].AxisX.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Number;
                evalChart.ChartAreas[0].AxisX.IntervalOffset = 0;
                evalChart.ChartAreas[0].AxisX.IsLabelAutoFit = true ;
                evalChart.ChartAreas[0].AxisX.IsStartedFromZero = false;
            }

            //信頼下限の上限計算(0オリジンにしとく)
            int cntsum = 0;
            int lastsum = 0;
            // cntsum is the cumulative count up to and including this bin, and lastsum is the
            // count before it.
            for (int i = 0; i < histArray.Count; i++)
            {
                System.Windows.Forms.DataVisualization.Charting.DataPoint pnt = new System.Windows.Forms.DataVisualization.Charting.DataPoint();
                CodeNameParam param = (CodeNameParam)histArray[i];
                pnt.SetValueXY(double.Parse(param.Name), double.Parse(param.Value));
                pnt.IsValueShownAsLabel = false;
                cntsum += (int)double.Parse(param.Value);        //表示カウントで計算する
                // A bin is greyed when its cumulative count is still within the lower-tail count.
                // For example, with counts 3, 4, 10 and a lower count of 5, only the first bin (3
                // ≤ 5) is grey.
                if (cntsum <= lowerTrustCount)
                {
                    pnt.Color = System.Drawing.Color.FromArgb(128, 128, 128);
                }

                //信頼上限
                if (lastsum >= upperTrustCount && cntsum > upperTrustCount)
                {
                    pnt.Color = System.Drawing.Color.FromArgb(128, 128, 128);
                }
                lastsum = cntsum;
                evalChart.Series[itm.Title].Points.Add(pnt);
            }
            // Stored for the click handler's split into a left and right half.
            this._dataPntCount = histArray.Count;

        }


        /// <summary>
        /// 終了ボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// グラフ種類コンボボックス選択イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbGraphType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Any text not matched below draws as Column; only Column and Spline Area are offered
            // in the combo.
            SeriesChartType type = SeriesChartType.Column;
            switch ((string)cmbGraphType.SelectedItem)
            {
                case HistForm.GP_TYPE_LINE:
                    type = SeriesChartType.Line;
                    break;
                case HistForm.GP_TYPE_PIE:
                    type = SeriesChartType.Pie;
                    break;
                case HistForm.GP_TYPE_POINT:
                    type = SeriesChartType.Point;
                    break;
                case HistForm.GP_TYPE_RANGE_COLUMN:
                    type = SeriesChartType.RangeColumn;
                    break;
                case HistForm.GP_TYPE_SPLINE:
                    type = SeriesChartType.Spline;
                    break;
                case HistForm.GP_TYPE_SPLINE_AREA:
                    type = SeriesChartType.SplineArea;
                    break;
            }
            // Skips the redraw before showEvalItem has supplied an item, which covers the
            // selection made in the constructor.
            if (_itm != null)
            {
                setChartData(_itm, type, _divCnt);
                this.Refresh();
            }
        }
        
        /// <summary>
        /// 信頼性下界 LostFocus
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtTrustMin_Leave(object sender, EventArgs e)
        {
            double trust = 0;
            // An emptied box is treated as 0%.
            if (this.txtTrustMin.Text == "")
            {
                this.txtTrustMin.Text = "0.00";
            }
            if (!double.TryParse(this.txtTrustMin.Text, out trust))
            {
                MessageBox.Show("信頼性下限を0～100の間で入力してください。");
                return;
            }

            // Leaving without a change does nothing, so the range box is not rewritten.
            if (trust == this._trustMin)
            {
                //違ってなきゃ何もしない
                return;
            }

            if(trust < 0 || trust > 100)
            {
                MessageBox.Show("信頼性下限を0～100の間で入力してください。");
                return;
            }
            // Only valid input reaches this point; the upper bound is re-read from its box so the
            // two stay in step.
            this._trustMin = trust;
            this._trustMax = double.Parse(this.txtTrustMax.Text);

            // Simplifies to max − min. For example, a lower bound of 2.5 and an upper bound of
            // 97.5 give 95.00. The chart is not redrawn here.
            this._trustArea = 100.0 - (100.0 - this._trustMax) - this._trustMin;
            this.txtTrustArea.Text = this._trustArea.ToString("#0.00");
        }

        /// <summary>
        /// 信頼性上限LostFocus
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtTrustMax_Leave(object sender, EventArgs e)
        {
            double trust = 0;
            // An emptied box is treated as 100%.
            if (this.txtTrustMax.Text == "")
            {
                this.txtTrustMax.Text = "100.00";
            }

            if (!double.TryParse(this.txtTrustMax.Text, out trust))
            {
                MessageBox.Show("信頼性下限を0～100の間で入力してください。");
                return;
            }

            if (trust == this._trustMax)
            {
                //違ってなきゃ何もしない
                return;
            }

            if (trust < 0 || trust > 100)
            {
                MessageBox.Show("信頼性下限を0～100の間で入力してください。");
                return;
            }
            // Mirrors txtTrustMin_Leave, with the lower bound re-read from its box.
            this._trustMax = trust;
            this._trustMin = double.Parse(this.txtTrustMin.Text);

            this._trustArea = 100.0 - (100.0 - this._trustMax) - this._trustMin;
            this.txtTrustArea.Text = this._trustArea.ToString("#0.00");
        }

        /// <summary>
        /// 再表示クリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDisp_Click(object sender, EventArgs e)
        {
            if (_itm != null)
            {
                // Redraws with the current box values, _type and _divCnt; this is how typed bounds
                // or element counts reach the chart.
                setChartData(_itm, _type, _divCnt);
                this.Refresh();
            }
        }

        /// <summary>
        /// 信頼性下限/上限/区間が正しく入力されているかを探す 
        /// </summary>
        /// <returns></returns>
        private string checkTrustParam()
        {
            // Concatenates the InputChecker results for the three boxes, with each box's label
            // text passed along; an empty string means all three passed.
            string msg = InputChecker.checkNumericalInput(this.txtTrustMin.Text, this.lblTrustMin.Text);
            msg += InputChecker.checkNumericalInput(this.txtTrustMax.Text, this.lblTrustMax.Text);
            msg += InputChecker.checkNumericalInput(this.txtTrustArea.Text, this.lblTrustArea.Text);

            if (!msg.Equals(""))
            {
                return msg;
            }

            double min = double.Parse(this.txtTrustMin.Text);
            double max = double.Parse(this.txtTrustMax.Text);
            double area = double.Parse(this.txtTrustArea.Text);

            // Each failed range check appends its own line, so several problems are reported
            // together. An empty return means the input is valid.
            if (min < 0.0 || min > 100.00)
            {
                msg = this.lblTrustMin.Text + "に0～100の数字で入力してください。\n";
            }

            if (max < 0.0 || max > 100.00)
            {
                msg += this.lblTrustMax.Text + "に0～100の数字で入力してください。\n";
            }

            if (area < 0.0 || area > 100.00)
            {
                msg += this.lblTrustArea.Text + "に0～100の数字で入力してください。\n";
            }

            if (min > max)
            {
                msg += this.lblTrustMin.Text + "に" + this.lblTrustMax.Text + "より小さい値を入力してください。";
            }

            return msg;
        }

        /// <summary>
        /// チャートの上でツールチップを出す。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void evalChart_GetToolTipText(object sender, ToolTipEventArgs e)
        {
            if (e.HitTestResult.ChartElementType.Equals(System.Windows.Forms.DataVisualization.Charting.ChartElementType
                                                                                              .DataPoint))
            {
                // Sums the counts of the hovered bin and every bin to its left. For example, with
                // counts 3, 4, 10 (total 17), hovering the second bin shows 7 / 17 × 100 = 41.18%.
                int idx = e.HitTestResult.PointIndex;

                //X軸の下から数値を探していって、該当の値より小さい値の割合を求める。
                System.Windows.Forms.DataVisualization.Charting.DataPoint pnt = e.HitTestResult.Series.Points[idx];

                double sum = 0.0;
                for (int i = 0; i <= idx; i++)
                {
                    sum += e.HitTestResult.Series.Points[i].YValues[0];
                }

                double prob = sum / this._histTotalCount * 100.0;
                e.Text = "値：" + pnt.XValue + ", 発生確率：" + prob.ToString("#.00") + "%";
            }
        }

        /// <summary>
        /// チャート上でマウスを左クリックしてその場所を信頼性下限もしくは信頼性上限にする
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void evalChart_MouseClick(object sender, MouseEventArgs e)
        {
            System.Windows.Forms.DataVisualization.Charting.HitTestResult res =
                                                this.evalChart.HitTest(e.X, e.Y);

            if (res.ChartElementType.Equals(System.Windows.Forms.DataVisualization.Charting.ChartElementType.DataPoint))
            {
                // A click on a bin becomes a reliability bound at the cumulative percentage
                // through that bin. Clicks in the left half set the lower bound and clicks in the
                // right half set the upper bound.
                int idx = res.PointIndex;

                
                 //意図しない値から値まで、とかのSmall-Large分布の時に、
                 //下側にカウントされちゃうとまずいので、Pointが中央値より右にある時は
                 //中央値より左側に存在するように制限する
                int centerCnt = (int)(this._dataPntCount / 2);
                // With 31 points the centre is 15. A click on index 15 drops to 14 and sets the
                // lower bound; a click on index 20 drops to 19 and sets the upper bound through
                // that bin. The guard below only matters with a single point, where the centre is
                // 0.
                if (idx >= centerCnt)
                {
                    idx--;
                    if (idx < 0)
                    {
                        idx = 0;
                    }
                }
                
                //idx0は最小値なので、クリックした時は、idxを0始まりとして計算する。
                double sum = 0.0;
                for (int i = 0; i <= idx; i++)
                {
                    sum += res.Series.Points[i].YValues[0];
                }

                // Example: counts 3, 4, 10 give a centre of 1. A click on index 0 sets the lower
                // bound to 17.65. A click on index 2 uses index 1, so 7 / 17 gives 41.18, and
                // subtracting 0.01 makes the upper bound 41.17.
                double prob = sum / this._histTotalCount * 100.0;
                if (idx < centerCnt)
                {
                    this.txtTrustMin.Text = prob.ToString("#.00");
                }
                else
                {
                    //終点は発生済データを含まないので、発生するデータを含む値であるように
                    //少し小さくしておく。
                    prob -= 0.01;
                    this.txtTrustMax.Text = prob.ToString("#.00");
                }
                // Both bounds are re-read from the boxes, so the untouched one keeps its typed
                // value; the range is then max − min and the chart is redrawn with _type.
                this._trustMin = double.Parse(this.txtTrustMin.Text);
                this._trustMax = double.Parse(this.txtTrustMax.Text);

                this._trustArea = 100.0 - this._trustMin
                                  - (100.0 - this._trustMax);

                this.txtTrustArea.Text = this._trustArea.ToString("#.00");

                setChartData(_itm, _type, _divCnt);
                this.Refresh();
            }
        }

        /// <summary>
        /// 信頼性範囲テキストボックスのLoseFocus
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtTrustArea_Leave(object sender, EventArgs e)
        {
            double area = 0;
            // An empty range box resets all three boxes and fields to the full 0–100% span.
            if (this.txtTrustArea.Text == "")
            {
                this.txtTrustMax.Text = "100.00";
                this.txtTrustMin.Text = "0.00";
                this.txtTrustArea.Text = "100.00";
                this._trustMin = 0;
                this._trustMax = 100;
                this._trustArea = 100;

                return;
            }

            if (!double.TryParse(this.txtTrustArea.Text, out area))
            {
                MessageBox.Show("信頼性範囲を0～100の数字で入力してください。");
                return;
            }

            // An unchanged range does nothing. Because _trustArea is only set by the other
            // handlers, a range typed here is split again on every Leave.
            if (area == this._trustArea)
            {
                return;
            }

            if (area < 0 || area > 100)
            {
                MessageBox.Show("信頼性範囲を0～100の数字で入力してください。");
                return;
            }

            // Splits what lies outside the range equally between the two tails. For example, a
            // range of 90 gives a lower bound of 5.00 and an upper bound of 95.00.
            double halfArea = (100 - area) / 2.0;

            this._trustMin = halfArea;
            this.txtTrustMin.Text = halfArea.ToString("#0.00");

            this._trustMax = 100.0 - halfArea;
            this.txtTrustMax.Text = this._trustMax.ToString("#0.00");
        }

        /// <summary>
        /// 信頼性下限KeyPress
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtTrustMin_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Setting Handled to true makes the text box drop the key; InputChecker decides which
            // characters are dropped.
            e.Handled = InputChecker.getKeyPressNumericalHandled(e.KeyChar);
        }

        /// <summary>
        /// 信頼性範囲 KeyPress
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtTrustArea_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = InputChecker.getKeyPressNumericalHandled(e.KeyChar);
        }

        /// <summary>
        /// 信頼性上限 KeyPress
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtTrustMax_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = InputChecker.getKeyPressNumericalHandled(e.KeyChar);
        }

        /// <summary>
        /// レポート出力ボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRept_Click(object sender, EventArgs e)
        {
            // The chart is rendered to a BMP in memory and rewound to position 0, so
            // Image.FromStream reads it from the start.
            ExcelApp excelApp = new ExcelApp("",false);
            ReportForm reportFrm = new ReportForm(excelApp);

            System.IO.MemoryStream fs = new System.IO.MemoryStream();
            evalChart.SaveImage(fs, ChartImageFormat.Bmp);
            fs.Position = 0;

            Image chartImage = Image.FromStream(fs);      
            // Passes the item, the evaluation set and the current chart image, including its grey
            // tails, to the report form.
            reportFrm.ShowHistReport(_itm, _evalItems, chartImage);

            //注意！　以下の行の順番を入れ替えた際は、確認メッセージが先にくする事（Excel印刷処理の為）
            //一緒だと、MessageBoxを閉じる前にExcelを表示しますので、ご注意を！！
            if (reportFrm.IsSaved())
            {

                // メッセージボックスを表示します
                MsgUtil.ShowMessage("レポート出力は完了しました。表示されるExcelファイルを別名保存してください","情報", null);
                excelApp.SetVisible(true);
            }
            else
            {
                // When the report was not saved, the Excel instance created above is closed
                // instead of shown.
                excelApp.Quit();
            }
        }

        /// <summary>
        /// 要素数レンジキー押下時の処理。
        /// 数字チェックだけ。表示もしない。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtRoundCoef_TextChanged(object sender, EventArgs e)
        {
            // Runs on every keystroke. A blank box is ignored, so the user can clear it before
            // typing a new number.
            if (this.txtRoundCoef.Text.Trim().Length == 0)
            {
                return;
            }
            
            int code;
            if (int.TryParse(this.txtRoundCoef.Text, out code))
            {
                // Any integer is accepted and written back into the item's DivideCount. It takes
                // effect only on the next redraw.
                this._divCnt = code;
                this._itm.DivideCount = this._divCnt;
            }
            else
            {
                MsgUtil.ShowMessage("数字を入力してください。", "エラー", null);
            }
            
        }

        /// <summary>
        /// ヒストグラム下限値に対応する値をとる
        /// </summary>
        /// <returns>下限値</returns>
        private int GetLowerTrustValue()
        {
            // Converts the lower percentage into a count, rounded half up by adding 0.5 before
            // truncation.
            double lowerTrustPer = double.Parse(this.txtTrustMin.Text);
            int lowerTrustCount = (int)(this._histTotalCount * lowerTrustPer / 100.0 + 0.5);
            return lowerTrustCount;
        }


        /// <summary>
        /// 下限のポイントの位置を探す
        /// トルネードの時に利用
        /// 処理の都合で比較のみのメソッドで処理しきれない為
        /// 下限値と同じ関数を入れている。
        /// </summary>
        /// <returns></returns>
        private int GetLowerTrustPointIndex()
        {
            // Returns the first plotted bin whose cumulative count reaches the lower count, or -1
            // when the series has no points. For example, with counts 3, 4, 10 and a lower count
            // of 5 the result is 1, and a lower count of 0 gives 0. The loop stops as soon as an
            // index is found.
            int pointIndex = -1;
            int lowerTrustCount = GetLowerTrustValue();
            double sum = 0.0;
            for (int i = 0; i < this.evalChart.Series[this._itm.Title].Points.Count
                  && pointIndex < 0;
                i++)
            {
                sum += this.evalChart.Series[this._itm.Title].Points[i].YValues[0];
                if (sum >= lowerTrustCount)
                {
                    pointIndex = i;
                }
            }
            return pointIndex;
        }

        /// <summary>
        /// 信頼性上限値を探す。
        /// </summary>
        /// <returns></returns>
        private int GetUpperTrustValue()
        {
            // Same rounding as GetLowerTrustValue, applied to the upper percentage.
            double upperTrustPer = double.Parse(this.txtTrustMax.Text);
            int upperTrustCount = (int)(this._histTotalCount * upperTrustPer / 100.0 + 0.5);
            return upperTrustCount;
        }

        /// <summary>
        /// 信頼性上限値のX軸上の位置を探す。
        /// トルネードのデータ取得に使う
        /// 処理の都合で比較のみのメソッドで処理しきれない為
        /// 上限値と同じ関数を入れている。
        /// </summary>
        /// <returns></returns>
        private int GetUpperTrustPointIndex()
        {
            // Finds the first bin whose cumulative count reaches the upper count. With counts 3,
            // 4, 10 and an upper count of 17, the result is 2.
            int upPer = this.GetUpperTrustValue();
            int pointIndex = -1;
            double sum = 0.0;
            
            for (int i = 0; i < this.evalChart.Series[this._itm.Title].Points.Count
                  && pointIndex < 0;
                i++)
            {
                sum += this.evalChart.Series[this._itm.Title].Points[i].YValues[0];
                
                if (sum >= upPer)
                {
                    pointIndex = i;
                }
            }
            return pointIndex;
        }

        /// <summary>
        /// 信頼性下限/上限をもとに、
        /// パラメータの範囲を取得するフォームを開く
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _btnTornado_Click(object sender, EventArgs e)
        {
            // The indexes refer to the bins of the last drawn chart, so a changed element count
            // must be redrawn before the parameter range form is opened.
            int minPointIndex = GetLowerTrustPointIndex();
            int maxPointIndex = GetUpperTrustPointIndex();
            
            FrmTornadoChart tnFrm = new FrmTornadoChart();
            tnFrm.Show(this._evalItems,this._itm,minPointIndex,maxPointIndex);

        }

        private void HistForm_Load(object sender, EventArgs e)
        {

        }
    }
}
