/*
 * Lets the user find the factor value that reaches a target shareholder value, working on a
 * temporary copy of the given workbook. The constructor copies the workbook into the temp folder,
 * and the form deletes that copy when it closes. The calculate button opens the copy through
 * ExcelApp and chains row 4 of the parameter sheet off the factor cell at row 4, column 5. It
 * writes the parsed target into the valuation sheet and runs Excel's Goal Seek on the factor cell.
 * Only a successful seek updates the result labels.
 */
using System;
using System.Windows.Forms;
using MelbeNor.constant;
using System.IO;
using Vs = Microsoft.Office.Interop.Excel;
using MelbeNor.beans;
using MelbeNor.utils;

namespace MelbeNor.frm
{
    public partial class FrmImplied : Form
    {
        /// <summary>
        /// Path of the temp copy; every workbook read and write in this form goes to it, never to
        /// the original file.
        /// </summary>
        private String _xlsPath = "";
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="orgXlsPath">元ファイルのフルパス</param>
        public FrmImplied(string orgXlsPath)
            : base()
        {
            this.InitializeComponent();

            // With no separator, LastIndexOf gives -1, so the Substring below keeps the whole
            // string as the file name.
            int pos = orgXlsPath.LastIndexOf(System.IO.Path.DirectorySeparatorChar);
            String fileName = orgXlsPath.Substring(pos + 1);

            //一時ファイルパスの取得
            _xlsPath = Path.GetTempPath() + fileName;

            //一時ファイルの削除
            File.Delete(_xlsPath);

            //ファイルのコピー
            File.Copy(orgXlsPath, _xlsPath);
        }

        /// <summary>
        /// 終了イベント処理
        /// </summary>
        private void FrmImplied_FormClosing(object sender, FormClosingEventArgs e)
        {
            //ファイルの削除
            if (_xlsPath.Length > 0)
            {
                // Removes the temp copy made by the constructor; the original workbook is left
                // untouched.
                File.Delete(_xlsPath);
            }
        }

        /// <summary>
        /// 計算ボタン
        /// </summary>
        private void _btnCal_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            // Excelオブジェクトを宣言
            ExcelApp excelapp = new ExcelApp(_xlsPath, false);

            // シートを取得
            Vs.Worksheet sheetSetting = excelapp.GetSheet(SheetConst.SHEET_NAME_EVAL_PARAM);

            // 元の値を取得
            double orgVal = (double)sheetSetting.Cells[6, 4].Value;

            // シートを取得
            Vs.Worksheet sheetParam = excelapp.GetSheet(SheetConst.SHEET_PARAM_ORG);
            double orgFactor = (double)sheetParam.Cells[4, 5].Value;
            // Step that spreads the gap over five points, e.g. factor 0.10 and original value 0.02
            // give 0.016.
            double orgFactor5 = (orgFactor - orgVal) / 5d;

            // ファクター元値を値として再設定
            double orgFactorValue = (double)sheetParam.Cells[4, 5].Value;
            // Writes the cell's current value back over its content, so any formula becomes a
            // constant that Goal Seek can change.
            sheetParam.Cells[4, 5].Value = orgFactorValue;

            // ファクターを調整、計算
            for (int i = 6; i <= 9; i++)
            {
                // Address() returns an absolute reference to the previous cell, so each formula
                // points at its left neighbour.
                string columnName = (string)sheetParam.Range[sheetParam.Cells[4, i - 1], sheetParam.Cells[4, i - 1]].Address();
                string formulaStr = "=" + columnName + "-" + orgFactor5.ToString();
                // Columns 6 to 9 each become the previous cell minus the step, so they follow any
                // change to column 5.
                sheetParam.Range[sheetParam.Cells[4, i], sheetParam.Cells[4, i]].Formula = formulaStr;
            }

            //目標値を取得
            Decimal decTarget = 0m;
            // Bad input quits Excel and returns with the labels unchanged.
            if (!Decimal.TryParse(this._txtTargetValue.Text, out decTarget))
            {
                excelapp.Quit();
                excelapp = null;
                Cursor.Current = Cursors.Default;
                return;
            }

            // シートを取得
            Vs.Worksheet sheetValEval = excelapp.GetSheet(SheetConst.SHEET_VALUE_EST);

            //元値の保存
            _lblOrgVal.Text = (string)sheetValEval.Cells[75, 7].Value.ToString("#,###.##");


            // 調整セルを取得
            Vs.Range rangeVal = (Vs.Range)sheetParam.Range[sheetParam.Cells[4, 5], sheetParam.Cells[4, 5]];
            Vs.Range rangeResult = (Vs.Range)sheetValEval.Range[sheetValEval.Cells[75, 7], sheetValEval.Cells[75, 7]];

            //目標値の設定
            sheetValEval.Cells[73, 7].Value = decTarget;

            //目標値を達成するファクター調整をExcelから計算
            bool rtn = false;
            try
            {
                // Changes the factor cell until row 75, column 7 reaches 0; a thrown error is
                // shown and counts as failure.
                rtn = rangeResult.GoalSeek(0, rangeVal);

            }
            catch (Exception ex2)
            {
                MsgUtil.ShowMessage(ex2.Message, "ERROR", null);
            }


            // A failed seek leaves the labels showing the previous results.
            if (rtn)
            {
                //目標値
                this._lblFinalValue.Text = (string)(sheetValEval.Cells[73, 7].Value - sheetValEval.Cells[75, 7].Value).ToString("#,###.##");

                //ファクター計算値
                this._lblFactorResult.Text = (string)((sheetParam.Cells[4, 5].Value * 100).ToString("0.00") + "%");

                //ファクター元値
                this._lblFactorOrg.Text = ((orgFactorValue) * 100d).ToString("0.00") + "%";
            }

            //終了
            excelapp.Quit();
            excelapp = null;

            Cursor.Current = Cursors.Default;
        }

        #region イベント処理

        /// <summary>
        /// 戻るボタン
        /// </summary>
        private void _btnCancel_Click(object sender, EventArgs e)
        {
            //画面を閉じる
            this.Close();
        }

        /// <summary>
        /// 目標値Txt
        /// </summary>
        void _txtTargetValue_Leave(object sender, System.EventArgs e)
        {
            Decimal decTarget = 0m;
            if (Decimal.TryParse(this._txtTargetValue.Text, out decTarget))
            {
                // Reformats valid input with thousands separators and at most two decimals, e.g.
                // 1234567.891 becomes "1,234,567.89".
                this._txtTargetValue.Text = decTarget.ToString("#,###.##");
            }
        }
        #endregion

    }


}
