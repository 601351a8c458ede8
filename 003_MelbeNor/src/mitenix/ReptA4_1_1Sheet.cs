/*
 * Fills the A4-1-1 worksheet of a workbook with one row per distinct item and one value column per
 * period heading. The constructor picks the sheet by name. It then loads row and column positions
 * into inherited fields, using the standard layout or the other one depending on
 * CommonConst.isStdReport(). PrtDescRow reads period names along a heading row, writes each item's
 * labels once on its own row, and places the item's converted value under the matching period
 * column. CreateSheet leaves the sheet unchanged.
 */
using System;
using System.Collections.Generic;
using Microsoft.Office.Interop.Excel;
using MelbeNor.beans;
using MelbeNor.constant;

namespace MelbeNor.mitenix
{
    public class ReptA4_1_1Sheet : ReptA4Sheet
    {
        public ReptA4_1_1Sheet(Workbook wb, ReportInfo reportInfo) : base(wb, reportInfo)
        {
            sht = wb.Worksheets[CommonConst.getA4SheetName("A4-1-1")];
            reptInfo = reportInfo;
            if (CommonConst.isStdReport())
            {
                initPosInfoStd();
            }
            else
            {
                initPosInfoDev();
            }
        }
        #region シートタイプ コード
        /// <summary>
        /// Non-standard layout: label columns 11 to 15 sit just left of the first value column 16.
        /// </summary>
        private void initPosInfoDev()
        {
            // シートスタートrow
            startRow = 14;
            // シートendrow
            endRow = 39;
            // 開始列
            startCol = 16;
            // 明細開始列
            startRangeCol = 16;
            // 比較表示の場合、その期間記入行
            pidRow = 15;
            // 各期間列を記入行
            peroidHeadRow = 15;
            // 単位情報
            unitInfoRow = 15;
            unitInfoCol = 11;
            // 事業名
            _pjNameRow = 12;
            _pjNameCol = 11;
            // 明細行開始
            _rngStartRow = 15;
            // 明細列開始
            _rngStartCol = 11;
        }

        /// <summary>
        /// Standard layout: label columns 3 to 8 sit just left of the first value column 9, so
        /// startRangeCol equals startCol.
        /// </summary>
        private void initPosInfoStd()
        {
            // シートスタートrow
            startRow = 3;
            // シートendrow
            endRow = 35;
            // 開始列
            startCol = 9;
            // 明細開始列
            startRangeCol = startCol;
            // 比較表示の場合、その期間記入行
            pidRow = 4;
            // 各期間列を記入行
            peroidHeadRow = 4;
            // 事業名
            _pjNameRow = 1;
            _pjNameCol = 2;
            // 単位情報
            unitInfoRow = 4;
            unitInfoCol = 2;
            // 明細行開始
            _rngStartRow = 2;
            // 明細列開始
            _rngStartCol = 3;
        }
        #endregion

        /// <summary>
        /// Returns the last row written, or prtRow if that is larger. Example with prtRow 20,
        /// period one holding items A and B, and period two holding B and C: A goes to row 20, B to
        /// row 21 and C to row 22. B's second value lands in row 21, one column to the right, and
        /// 22 is returned.
        /// </summary>
        protected override int PrtDescRow(int headRow, int prtRow, PeriodsDescData mdyDescData)
        {
            Int32 wrtCol = startCol;
            string w_col_nm = (string)sht.Cells[headRow, wrtCol].Value;

            // ※既に記入された数値枠と加入した時、記入せず、スキップにする
            Dictionary<string, int> itemRowMap = new Dictionary<string, int>();

            // Starts one row above prtRow so that the first new item increments onto prtRow
            // itself.
            Int32 wrtRow = prtRow - 1;
            // Scans headings left to right and stops at the first null or blank cell; each heading
            // text is looked up as a period name.
            while (w_col_nm != null && w_col_nm.Trim().Length > 0)
            {
                List<ItemInfo> list = mdyDescData.FindByPeriod(w_col_nm);           
                for (int i = 0; i < list.Count; i++)
                {
                    ItemInfo item = list[i];
                    
                    int itemRow = wrtRow;
                    // An item code seen in an earlier period reuses its row, so its labels are
                    // written once and only its value column differs.
                    if (itemRowMap.ContainsKey(item.ItemCd))
                    {
                        //スキップ書く
                        itemRow = itemRowMap[item.ItemCd];
                    }
                    else
                    {
                        wrtRow++;
                        itemRow = wrtRow;
                        //通し番号シート出力行を対応する
                        itemRowMap[item.ItemCd] = wrtRow;
                        // Only the standard layout also writes the debit/credit name, in column 8.
                        if (CommonConst.isStdReport())
                        {                            
                            sht.Cells[itemRow, 3].value = item.RefNo;
                            sht.Cells[itemRow, 4].Value = item.Comment;
                            sht.Cells[itemRow, 5].Value = item.Comment2;
                            sht.Cells[itemRow, 6].Value = item.ItemName;
                            sht.Cells[itemRow, 7].Value = item.AnalyItemClsName;
                            sht.Cells[itemRow, 8].Value = item.DebitCreditCdName;
                        }
                        else
                        {                     
                            sht.Cells[itemRow, 11].value = item.RefNo;
                            sht.Cells[itemRow, 12].Value = item.Comment;
                            sht.Cells[itemRow, 13].Value = item.Comment2;
                            sht.Cells[itemRow, 14].Value = item.ItemName;
                            sht.Cells[itemRow, 15].Value = item.AnalyItemClsName;

                        }
                    }
                    // The raw ItemValue is scaled by the inherited ConvertUnit, and this write
                    // happens for every item, including repeats that skipped the label branch.
                    double value = ConvertUnit(item.ItemValue);
                    sht.Cells[itemRow, wrtCol].value = value;

                } //per.end
                wrtCol++;
                w_col_nm = (string)sht.Cells[headRow, wrtCol].Value;
            }

            // With no items, wrtRow stays at prtRow - 1, so it is raised to prtRow.
            if (wrtRow < prtRow)
            {
                wrtRow = prtRow;
            }
            return wrtRow;
        }
        /// <summary>
        /// Does nothing for this sheet.
        /// </summary>
        public override void CreateSheet(List<string> analyCdList, PeriodsData plData)
        {
            // NOP
        }
    }
}
