/*
 * Shows a tornado chart for one output item. Show takes two histogram point indices that bound a
 * selected value range and gets the data indices each point holds. For each evaluation input item
 * it averages the item's values over each set. Each average pair becomes a TornadoElement, grouped
 * by its span. SetToChart draws one range bar per element with non-zero span, in ascending span
 * order, on a percent axis. The report button renders the chart to a bitmap and pastes it through
 * the clipboard into the first worksheet of the book ExcelApp returns.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using MelbeNor.beans.mc;
using System.Drawing;
using MelbeNor.beans;
using System.IO;

namespace MelbeNor.frm.mc
{
    public partial class FrmTornadoChart : Form
    {
        List<TornadoElement> _tornadoEles = new List<TornadoElement>();
        /// <summary>
        /// Set by Show; _outItm supplies the histogram lookups and the title in the header label.
        /// </summary>
        private EvalItems _evalItems;
        private OutputItem _outItm;

        public FrmTornadoChart()
        {
            InitializeComponent();
        }

        private void _btnCLose_Click(object sender, EventArgs e)
        {
            this.Close();

        }
        /// <summary>
        /// Hides Form.Show and builds the chart before base.Show. The value label always uses the
        /// indices passed in, even when the data search below moves to neighbouring points.
        /// </summary>
        public new void Show(EvalItems evalItems,OutputItem outItem,int lowerPtIdx,int upperPtIdx)
        {
            this._evalItems = evalItems;
            this._outItm = outItem;
            this._lblEvalItemNm.Text = this._outItm.Title;

            // 選択下限ラインに割り当てるデータ番号リストを取得
            // 選択下限ラインに割り当てるデータ番号が無い場合、値域以上のラインを探索
            List<int> dataNoLowerlist = _outItm.GetHistToDataNoIndex(lowerPtIdx);
            // If the lower point has no data, step upward until one does. For example, if point 3
            // is empty and point 4 holds {7, 12}, those indices are used. A point with data must
            // exist at or above lowerPtIdx for the loop to end.
            int tmp_lowerIdx = lowerPtIdx+1;
            
            while (dataNoLowerlist.Count==0)
            {
                dataNoLowerlist = _outItm.GetHistToDataNoIndex(tmp_lowerIdx);
                tmp_lowerIdx++;
            }


            List<int> dataNoUpperlist = _outItm.GetHistToDataNoIndex(upperPtIdx);
            // Same search for the upper point, stepping downward; tmp_lowerIdx is reused as the
            // cursor.
            tmp_lowerIdx = upperPtIdx - 1;
            while (dataNoUpperlist.Count == 0)
            {
                dataNoUpperlist = _outItm.GetHistToDataNoIndex(tmp_lowerIdx);
                tmp_lowerIdx--;
            }

            double lower = _outItm.GetHistPntValueAt(lowerPtIdx);
            double upper = _outItm.GetHistPntValueAt(upperPtIdx);
            // With this format, 1234.5 shows as "1,234.5" and 0.25 as ".25".
            _lblValueArea.Text = lower.ToString("#,###.###") + " - " + upper.ToString("#,###.###");

            List<InputItem> inputList = evalItems.GetEvalInputItems();

            // Keyed by span. Inputs with equal spans share one list in insertion order.
            Dictionary<double, List<TornadoElement>>  tornadoEleMap = new Dictionary<double, List<TornadoElement>>();
 
            for (int i = 0; i < inputList.Count; i++)
            {
                InputItem itm = inputList[i];

                double totalInVal_Lower = 0;
                for (int j = 0; j < dataNoLowerlist.Count; j++)
                {
                    int k = dataNoLowerlist[j];
                    // k indexes the item's per-data Value array.
                    totalInVal_Lower += itm.Value[k];

                }

                double totalInVal_Upper = 0;
                for (int j = 0; j < dataNoUpperlist.Count; j++)
                {
                    int k = dataNoUpperlist[j];
                    totalInVal_Upper += itm.Value[k];
                }

                double ave_lower = 0;
                if (dataNoLowerlist.Count > 0)
                {
                    ave_lower = totalInVal_Lower / dataNoLowerlist.Count;
                }

                double ave_upper = 0;
                if (dataNoUpperlist.Count > 0)
                {
                    ave_upper = totalInVal_Upper / dataNoUpperlist.Count;
                }

                // The span from GetParamSpan decides the bar's group and, later, its position.
                TornadoElement tornadoEle = new TornadoElement(itm.getDisplayName(),ave_lower,ave_upper);
                double span = tornadoEle.GetParamSpan();

                List<TornadoElement> spanGroupEles = new List<TornadoElement>();
                if (tornadoEleMap.ContainsKey(span))
                {
                    spanGroupEles = (List<TornadoElement>)tornadoEleMap[span];
                }
                spanGroupEles.Add(tornadoEle);
                tornadoEleMap[span] = spanGroupEles;
            }
            this.SetToChart(tornadoEleMap);             
            base.Show();
            
        }
        private void SetToChart(Dictionary<double, List<TornadoElement>>  tornadoEleMap)
        {
            // Clearing drops the designer's Series1 and any bars from an earlier Show.
            this._tornadoChart.Series.Clear();

            this._tornadoChart.Series.Add("lower");
            this._tornadoChart.Series["lower"].ChartType = SeriesChartType.RangeBar;
            this._tornadoChart.Series["lower"].LegendText = "下方";
            this._tornadoChart.Series["lower"].IsVisibleInLegend = false;
            this._tornadoChart.Series["lower"].CustomProperties = "DrawingStyle = Cylinder ," + "PixelPointWidth = 20";

            this._tornadoChart.ChartAreas[0].AxisX.MajorTickMark.Enabled = false;
            this._tornadoChart.ChartAreas[0].AxisX.MajorGrid.Enabled = false;
            this._tornadoChart.ChartAreas[0].AxisY.MajorTickMark.Enabled = false;
            this._tornadoChart.ChartAreas[0].AxisY.MajorGrid.LineColor = Color.Gray;
            this._tornadoChart.ChartAreas[0].AxisY.MajorGrid.LineDashStyle = ChartDashStyle.Dash;
            // Fixed at -100..100 to match the percent scaling applied to each point below.
            this._tornadoChart.ChartAreas[0].AxisY.IsStartedFromZero = false;
            this._tornadoChart.ChartAreas[0].AxisY.Minimum = -100;
            this._tornadoChart.ChartAreas[0].AxisY.Maximum = 100;

            int dataPoint_X_Idx = 0;


            // Iterates spans in ascending order, so wider spans get higher X positions. Zero-span
            // elements are skipped and take no X slot.
            SortedDictionary<double, List<TornadoElement>> sortedMap = new SortedDictionary<double, List<TornadoElement>>(tornadoEleMap);
            foreach (KeyValuePair<double, List<TornadoElement>> data in sortedMap)
            {
                List<TornadoElement> groupedList = data.Value;
                for (int j = 0; j < groupedList.Count; j++)
                {
                    if (data.Key == 0)
                    {
                        continue;
                    }
                    // X starts at 1; Y is the low/high pair times 100. For example, 0.25 and -0.1
                    // give a bar from 25 to -10 labelled "25.00% - -10.00%".
                    DataPoint lowerPoint = new DataPoint((dataPoint_X_Idx+1), new double[] { (groupedList[j].ParamLeftValue * 100), (groupedList[j].ParamRightValue * 100) });
                    lowerPoint.IsValueShownAsLabel = false;
                    lowerPoint.Label = (groupedList[j].ParamLeftValue * 100).ToString("0.00") + "% - " + (groupedList[j].ParamRightValue * 100).ToString("0.00") + "%";

                    string elementName = groupedList[j].ElementName;
                    // Drops text from the last colon, so "Temp:degC" becomes "Temp". A name whose
                    // only colon is at position 0 is kept whole.
                    int index = elementName.LastIndexOf(":");
                    if (index > 0)
                    {
                        elementName = elementName.Substring(0, index);
                    }
                    lowerPoint.AxisLabel = elementName;
                    this._tornadoChart.Series["lower"].Points.Add(lowerPoint);

                    dataPoint_X_Idx ++;
                }

            }
        }

        private void _btnReport_Click(object sender, EventArgs e)
        {
            ExcelApp excelApp = new ExcelApp("", false);

            MemoryStream stream = new MemoryStream();
            // Rewinding the stream lets Image.FromStream read the bitmap from its start.
            this._tornadoChart.SaveImage(stream, ChartImageFormat.Bmp);
            stream.Position = 0;

            System.Drawing.Image image = System.Drawing.Image.FromStream(stream);

            Microsoft.Office.Interop.Excel.Worksheet activeSheet = null;
            // アクティブシートを探索
            Microsoft.Office.Interop.Excel.Workbook activeBook = excelApp.GetActiveBook();
            // Excel interop collections are 1-based, so this is the book's first sheet.
            activeSheet = activeBook.Worksheets[1];

            /* 設定 */
            int useRowIdx = activeSheet.UsedRange.Rows.Count;
            // a1番地（画像貼り付け開始番地）
            if (useRowIdx > 0)
            {
                // When the sheet holds anything, its used range is deleted and the paste row reset
                // to 1. For example, 40 used rows lead to the range A1:B2.
                activeSheet.UsedRange.Delete(Type.Missing);
                useRowIdx = 1;  // 1行目
            }

            // Paste reads from the clipboard, so this replaces whatever the user had copied.
            Clipboard.SetDataObject(image);

            // a1番地（画像貼り付け開始番地）に画像貼り付け
            String rangeStr = "A" + useRowIdx + ":B" + (useRowIdx+1);
            Microsoft.Office.Interop.Excel.Range _range = activeSheet.get_Range(rangeStr, Type.Missing);
            activeSheet.Paste(_range, false);

            // 表示
            excelApp.SetVisible(true);
        }
    }
}
