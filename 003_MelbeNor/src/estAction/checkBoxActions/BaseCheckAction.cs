/*
 * Provides shared state and sheet helpers for checkbox actions that write parameter values into an
 * Excel workbook. SetParam must be called before Execute or any helper, because every helper reads
 * the stored workbook wrapper; Release clears the parameter set and workbook references. CopyParam
 * finds a parameter's row by its number on the parameter sheet, then writes its key-input or array
 * values starting at column 5. getLastSalseFig reads a sales figure from row 96 of the last filled
 * column.
 */
using System;
using System.Collections.Generic;
using MelbeNor.constant;
using MelbeNor.beans;
using Microsoft.Office.Interop.Excel;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;

namespace MelbeNor.estAction.checkBoxActions
{
    public abstract class BaseCheckAction : IfCheckBoxAction
    {
        /// <summary>
        /// 親クラスはここまで。
        /// 親クラスにはあまりimplementしないようにしましょう。(共通メソッドを書きやすいようにしておく)
        /// 共用メソッドを定義する（最悪protectedでいい）
        /// </summary>
        protected A6ParamSet _a6ParamSet;
        protected ExcelApp _xlsApp;
        /// <summary>
        /// When true, CopyParam writes only the first value into one cell.
        /// </summary>
        protected bool _isMcMode;

        public abstract void Execute(String chkboxName);

        public void SetParam(A6ParamSet a6ParamSet, ExcelApp xlsApp, bool isMcMode)
        {
            _a6ParamSet = a6ParamSet;
            _xlsApp = xlsApp;
            _isMcMode = isMcMode;
        }

        public void Release()
        {
            _a6ParamSet = null;
            _xlsApp = null;
        }


        /// <summary>
        /// Scans column 2 from row 4 up to the used-range row count and stops at the first cell
        /// whose integer value equals itemNo; returns -1 when no row matches or no cell parses as
        /// an integer.
        /// </summary>
        protected int GetRowNoByA6No(int itemNo)
        {

            Worksheet sht = _xlsApp.GetSheet(SheetConst.SHEET_PARAM_ORG);

            int targetRowNo = -1;
            int curJikuNo = -1;
            for (int rowNo = 4; rowNo <= sht.UsedRange.Rows.Count && targetRowNo<0; rowNo++)
            {

                if (sht.Cells[rowNo, 2].Value != null
                    && int.TryParse(sht.Cells[rowNo, 2].Value.ToString(), out curJikuNo)
                    && curJikuNo == itemNo)
                {
                    targetRowNo = rowNo;
                }
            }
            return targetRowNo;
        }

        /// <summary>
        /// 当該パラメータのA6シート上のセルに値を設定する
        /// </summary>
        protected void CopyParam(A6Param param)
        {
            Worksheet sht = _xlsApp.GetSheet(SheetConst.SHEET_PARAM_ORG);

            int rowNo = GetRowNoByA6No(param.A6No);

            List<double> values = null;
            if (param.IsKeyInputedValue == 1)
            {
                values = param.GetKeyInValues();
            }
            else
            {
                values = param.GetValues();
            }

            // 複合条件の場合、1セルのみの対応とする
            int cellCnt = 1;

            // 単条件の場合、配列格納した値分のセルを対象とする
            if (_isMcMode == false)
            {
                // One cell per value, so three values fill columns 5, 6 and 7 of the found row.
                cellCnt = values.Count;
            }
            // セルへ値を設定する
            for (int i = 0; i < cellCnt; i++)
            {
                sht.Cells[rowNo, 5 + i].Value = values[i];
            }
        }

        /// <summary>
        /// 最終パラメータ列取得
        /// </summary>
        protected int GetLastPiCol(Worksheet sht, int startRow, int startCol)
        {
            // Returns the column before the first empty or blank cell in startRow, e.g. startCol 5
            // with columns 5–8 filled gives 8; if no blank appears before column 100, it returns
            // 0.
            int rtVal = 0;
            for (int i = startCol; rtVal == 0 && i < 100; i++)
            {
                if (sht.Cells[startRow, i].Value == null
                    || sht.Cells[startRow, i].Value.ToString().Trim().Length == 0)
                {
                    rtVal = i-1;
                }
            }
            return rtVal;
        }

        /// <summary>
        /// パラメータの値を取得
        /// キー入力設定値の場合、その値、そうでない場合は、配列の値を取得する。
        /// </summary>
        protected List<double> GetParamValue(A6Param param)
        {
            List<double> values = null;
            // Same choice as CopyParam: a flag of exactly 1 selects the key-input values, and any
            // other value selects the array values.
            if (param.IsKeyInputedValue == 1)
            {
                values = param.GetKeyInValues();
            }
            else
            {
                values = param.GetValues();
            }

            return values;
        }

        /// <summary>
        /// パラメータ処理対象年で最終列の売上を取得する。
        /// </summary>
        protected double getLastSalseFig()
        {
            double uriageFig = 0;
            // Row 4 is scanned from column 5 to find the last filled column, and the row 96 cell
            // in that column is returned.
            Worksheet sht = _xlsApp.GetSheet(SheetConst.SHEET_NORMAL_EARNING);


             // パラメータの列最大数を取得
            int colCnt = GetLastPiCol(sht, 4, 5);

            // 値設定
            uriageFig = sht.Cells[96, colCnt].Value;

            return uriageFig;
        }
    }
}
