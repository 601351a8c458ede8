/*
 * Provides static helpers over Excel interop worksheets. They turn a row and column into A1-style
 * text, draw a border around a block of cells and write a flag into row 1 above it, delete a
 * column, and autofit the visible columns.
 */
using System;
using System.Drawing;
using Microsoft.Office.Interop.Excel;

namespace MelbeNor.utils
{
    public class ExcelUtil
    {
        public static string GetCellPosWithExcelRep(int row,int col){
            string ret = "";
            // The value 65 is the character 'A', so column 1 maps to A; for example, row 7 and
            // column 3 give "C7".
            int retC = 65+col-1;
            // Only columns 1 through 26 are converted, and any column past Z yields an empty
            // string.
            if( retC <= 90 ){
                // Zまで
                ret = ((char)retC)+row.ToString();
            }
            return ret;
        }

        public static void DrawFrame(
              Worksheet sht
            , int rowFrom, int rowTo
            , int colFrom, int colTo
            , string titFlg
            ,Color clr
            ){

            Range r = sht.Range[
                    sht.Cells[rowFrom, colFrom],
                    sht.Cells[rowTo, colTo]
                ];

            r.Borders.LineStyle = Microsoft.Office.Interop.Excel.XlLineStyle.xlContinuous;
            r.Borders.Weight = Microsoft.Office.Interop.Excel.XlBorderWeight.xlMedium;
            // All the border settings apply to the whole block, including the lines between its
            // inner cells.
            r.Borders.Color = clr;

            for (int i = colFrom; i <= colTo; i++)
            {
                // The flag always goes into row 1 of each column in the block, whatever rowFrom
                // is.
                sht.Cells[1, i].value = titFlg;
            }
        }

        /// <summary>
        /// 指定の列インデックスの列を削除する
        /// </summary>
        /// <param name="sht"></param>
        /// <param name="col"></param>
        public static void DeleteClo(
            Worksheet sht
            , int col
        )
        {
            // Columns are 1-based, and after the deletion the columns to the right shift left by
            // one.
            Range dltRng = sht.Columns[col];
            dltRng.Delete();
        }

        /// <summary>
        /// 値のある最大の列を取得して、AutoFitをかける
        /// </summary>
        /// <param name="sht"></param>
        public static void AutoFitSheet(Worksheet sht,int startRow,int startCol)
        {
            // The used range's column count serves as the upper bound of the loop.
            int maxCol = sht.UsedRange.Columns.Count;
            int maxRow = sht.UsedRange.Rows.Count;

            for (int i = startCol; i <= maxCol; i++)
            {
                // 隠れている場合はスキップ
                if (true == (bool)sht.Columns[i].Hidden)
                {
                    continue;
                }

                Range rng = sht.Range[sht.Cells[startRow, i], sht.Cells[startRow, i]];
                // AutoFit on EntireColumn fits the whole column, not just the cell at startRow.
                rng.Rows[1].EntireColumn.AutoFit();
            }
        }
    }
}
