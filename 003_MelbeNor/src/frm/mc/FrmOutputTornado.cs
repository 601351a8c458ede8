/*
 * Displays sensitivity results as a tornado chart and can copy that chart into Excel. Show groups
 * the elements by output span, walks the spans in ascending order and adds one range bar per
 * element with a non-zero span, then opens the form without blocking. The report button renders
 * the chart to a bitmap, empties the first worksheet of the workbook returned by GetActiveBook,
 * pastes the image there through the clipboard and makes Excel visible.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Drawing;
using MelbeNor.beans.mc;
using System.Drawing.Imaging;
using System.IO;
using MelbeNor.beans;
using EXCEL = Microsoft.Office.Interop.Excel;
namespace MelbeNor.frm.mc
{
    public partial class FrmOutputTornado : Form
    {

        public FrmOutputTornado()
        {
            InitializeComponent();
        }


        /// <summary>
        /// 閉じる
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _btnCLose_Click(object sender, EventArgs e)
        {
            this.Close();
        }



        /// <summary>
        /// Takes a single name parameter, so this overload sits beside the inherited parameterless
        /// Show, which it calls at the end.
        /// </summary>
        public void Show(List<TornadoElement> tornadoEles, string outputName)
        {
            _lblEvalItemNm.Text = outputName;

            // tornadoEle 順番の逆にする。
            Dictionary<double, List<TornadoElement>> revTornadoEles =
                new Dictionary<double, List<TornadoElement>>();

            int i;
            for (i = 0; i < tornadoEles.Count; i++ )
            {
                double span = tornadoEles[i].GetOutputSpan();
                List<TornadoElement> revTornadoEle = new List<TornadoElement>();
                // Elements with the same span share one list and keep their input order; the
                // write-back below is what stores a newly created list.
                if (revTornadoEles.ContainsKey(span))
                {
                    revTornadoEle = revTornadoEles[span];
                }
                revTornadoEle.Add(tornadoEles[i]);

                revTornadoEles[span] = revTornadoEle;
            }

            // Removes the designer's Series1 and any bars left from an earlier call before the
            // single "lower" series is built.
            _tornadoChart.Series.Clear();

            // LowerBarシリーズ
            _tornadoChart.Series.Add("lower");
            // 関係値設定
            this._tornadoChart.Series["lower"].ChartType = SeriesChartType.RangeBar;
            this._tornadoChart.Series["lower"].LegendText = "tornadoGraph";
            this._tornadoChart.Series["lower"].IsVisibleInLegend = false;

            this._tornadoChart.Series["lower"].CustomProperties =
                "DrawingStyle = Cylinder ,PixelPointWidth = 20";
            // 目盛線非表示設定
            this._tornadoChart.ChartAreas[0].AxisX.MajorTickMark.Enabled = false;
            this._tornadoChart.ChartAreas[0].AxisX.MajorGrid.Enabled = false;

            this._tornadoChart.ChartAreas[0].AxisY.MajorTickMark.Enabled = false;
            this._tornadoChart.ChartAreas[0].AxisY.MajorGrid.LineColor = Color.Gray;
            this._tornadoChart.ChartAreas[0].AxisY.MajorGrid.LineDashStyle = ChartDashStyle.Dash;


            // Lets the value axis fit the output values instead of always stretching to include
            // zero.
            _tornadoChart.ChartAreas[0].AxisY.IsStartedFromZero = false;

            // データポイント設定
            int num = 0;

            // The sorted copy orders groups by ascending span, so spans 3.0, 0.5 and 1.2 become
            // bar positions 1, 2 and 3; the widest span gets the highest X value.
            foreach (KeyValuePair<double, List<TornadoElement>> kvp
                in new System.Collections.Generic.SortedDictionary<double, List<TornadoElement>>(revTornadoEles))
            {
                // List<TornadoElement>
                List<TornadoElement> elements = kvp.Value;

                for (i = 0; i < elements.Count; i++)
                {
                    // 振幅が0の場合は表示しない(要望)
                    if (kvp.Key == 0.0)
                    {
                        continue;
                    }

                    // 内容
                    DataPoint point = new DataPoint(
                        num + 1,
                        new double[] {
                            elements[i].OutputLeftValue,
                            elements[i].OutputRightValue
                        });

                    point.IsValueShownAsLabel = false;
                    // 左側 - 右側
                    point.Label = (elements[i].ParamLeftValue * 100).ToString("0.00") + "% - "
                        + (elements[i].ParamRightValue * 100).ToString("0.00") + "%";

                    string axislabel = elements[i].ElementName;
                    // Drops everything from the last colon, so "Rate:A" shows as "Rate"; a name
                    // with no colon, or one only at index 0, stays whole.
                    int axisEndIdx = axislabel.LastIndexOf(":");
                    if (axisEndIdx > 0)
                    {
                        axislabel = axislabel.Substring(0, axisEndIdx);
                    }

                    point.AxisLabel = axislabel;

                    _tornadoChart.Series["lower"].Points.Add(point);

                    num++;
                }


            }

            this.Show();
        }

        /// <summary>
        /// レポート情報
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _btnReport_Click(object sender, EventArgs e)
        {
            ExcelApp excelapp = new ExcelApp("", false);

            // チャート
            MemoryStream ms = new MemoryStream();
            this._tornadoChart.SaveImage(ms, ChartImageFormat.Bmp);
            // Rewinds the stream so Image.FromStream reads the bitmap from its first byte.
            ms.Position = 0;
            Image i = Image.FromStream(ms);

            EXCEL.Worksheet activesheet = null;
            EXCEL.Workbook book = excelapp.GetActiveBook();
            activesheet = book.Worksheets[1];

            int row = activesheet.UsedRange.Rows.Count;

            // データ埋まっている場合はデータ削除
            if (row > 0)
            {
                // When the used range reports rows, it is deleted and the image goes to the top of
                // the sheet.
                activesheet.UsedRange.Delete();
                row = 1;
            }

            // Worksheet.Paste takes its content from the clipboard, so the image must be placed
            // there first; this replaces whatever the user had copied.
            Clipboard.SetDataObject(i);

            // With row 1 this gives "A1:B2", the top-left target of the paste.
            string addr = "A" + row.ToString() + ":B" + (row + 1).ToString();

            EXCEL.Range wsrange = activesheet.get_Range(addr);

            activesheet.Paste(wsrange);

            excelapp.SetVisible(true);
        }
    }
}
