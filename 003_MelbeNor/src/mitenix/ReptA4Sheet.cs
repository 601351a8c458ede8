/*
 * Fills an Excel report sheet with item rows that hold one value per period column. PrtDescData
 * first copies the template row at prtRow once for each extra entry counted in the data. It then
 * has PrtDescRow write one row per distinct item, placing each value under the column whose header
 * matches its period. Finally it deletes any unused copied rows below the last written row. The
 * sheet, its header row and its start column come from the base ReportWorksheet.
 */
using System;
using System.Collections.Generic;
using Microsoft.Office.Interop.Excel;
using System.Reflection;

using MelbeNor.mitenix;
using MelbeNor.beans;
using MelbeNor.constant;

namespace MelbeNor.mitenix
{
    public class ReptA4Sheet:ReportWorksheet
    {
        public ReptA4Sheet(Workbook wb, ReportInfo reportInfo)
            : base(wb, reportInfo)
        {
        }


        public int PrtDescData(int prtRow,PeriodsDescData mdyDesc)
        {
            // データコピー

            Range copyrg;

            // The total count sets how many template rows are prepared, one row per counted entry.
            int wkCnt = mdyDesc.GetTotalCount();

            int wkMaxCol = sht.UsedRange.Columns.Count;
            int wkprtStartRow = prtRow;

            copyrg = sht.Range[sht.Cells[wkprtStartRow, 1], sht.Cells[wkprtStartRow, wkMaxCol]];
            // Each pass inserts a copy of the template row just below the previous copy; e.g.
            // prtRow 10 and a count of 4 fill rows 10 to 13, leaving wkprtStartRow at 13.
            for (int i = 1; i < wkCnt && wkCnt >= 2; i++)
            {
                copyrg.Copy(Missing.Value);
                Range r = sht.Range[sht.Cells[wkprtStartRow + 1, 1], sht.Cells[wkprtStartRow + 1, wkMaxCol]];
                r.Insert(Microsoft.Office.Interop.Excel.XlInsertShiftDirection.xlShiftDown);
                wkprtStartRow++;
            }
            // 合計、期間の記載
            int itemStartRow = PrtDescRow(peroidHeadRow, prtRow, mdyDesc);

            // 合計行と期間記述以外
            if (wkCnt >= 2)
            {
                // This is the number of prepared rows left empty below the last written row. With
                // rows 10 to 13 prepared and items ending at 12, one row is deleted.
                int lastIndex = wkprtStartRow - itemStartRow;
                int delRow = itemStartRow + 1;
                for (int i = 0; i < lastIndex; i++)
                {
                    // The same row index is deleted on every pass, because each delete shifts the
                    // remaining rows up into it.
                    Range delrg = sht.Range[sht.Cells[delRow, 1], sht.Cells[delRow, wkMaxCol]];
                    delrg.Delete(Microsoft.Office.Interop.Excel.XlDeleteShiftDirection.xlShiftUp);
                }
            }
            // The returned value is the last row written, not the first.
            return itemStartRow;
        }

        protected virtual int PrtDescRow(int headRow, int prtStartRow, PeriodsDescData mdyDescData)
        {
            int wkCol = startCol;
            // Header cells are read rightwards from startCol, and the first empty or blank header
            // ends the scan.
            String wkPeriod = sht.Cells[headRow, wkCol].Value;
            int wkRow = prtStartRow - 1;
            Dictionary<String, int> itemRow = new Dictionary<String, int>();
            while (wkPeriod != null && wkPeriod.Trim().Length > 0)
            {
                List<ItemInfo> dataList = mdyDescData.FindByPeriod(wkPeriod);
                for (int i = 0; i < dataList.Count; i++)
                {
                    ItemInfo wkData = dataList[i];
                    int wkRow2 = wkRow;
                    // An item seen in an earlier period reuses its row, so each ItemCd gets only
                    // one row.
                    if (itemRow.ContainsKey(wkData.ItemCd))
                    {
                        wkRow2 = itemRow[wkData.ItemCd];
                    }
                    else
                    {
                        wkRow++;
                        wkRow2 = wkRow;
                        itemRow[wkData.ItemCd] = wkRow;

                        // The standard report writes the item details into columns 3 to 8; the
                        // other layout writes columns 11 to 15 and has no debit/credit name.
                        if (CommonConst.isStdReport())
                        {
                            sht.Cells[wkRow2, 3].Value = wkData.RefNo;
                            sht.Cells[wkRow2, 4].Value = wkData.Comment;
                            sht.Cells[wkRow2, 5].Value = wkData.Comment2;
                            sht.Cells[wkRow2, 6].Value = wkData.ItemName;
                            sht.Cells[wkRow2, 7].Value = wkData.AnalyItemClsName;
                            sht.Cells[wkRow2, 8].Value = wkData.DebitCreditCdName;
                        }
                        else
                        {
                            sht.Cells[wkRow2, 11].Value = wkData.RefNo;
                            sht.Cells[wkRow2, 12].Value = wkData.Comment;
                            sht.Cells[wkRow2, 13].Value = wkData.Comment2;
                            sht.Cells[wkRow2, 14].Value = wkData.ItemName;
                            sht.Cells[wkRow2, 15].Value = wkData.AnalyItemClsName;
                        }
                    }
                    double wkValue = ConvertUnit(wkData.ItemValue);
                    sht.Cells[wkRow2, wkCol].Value = wkValue;
                }
                wkCol++;
                wkPeriod = sht.Cells[headRow, wkCol].Value;
            }

            // When no item was written, prtStartRow is returned so the caller still gets a valid
            // row.
            if (wkRow < prtStartRow)
            {
                wkRow = prtStartRow;
            }
            return wkRow;
        }

    }
}
