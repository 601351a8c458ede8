/*
 * Fills a fixed-layout Excel sheet. The constructor binds the worksheet and sets the row and
 * column positions that the later calls read, so it must run first. InitSheetWithCopyCol writes
 * the period heading and unit label. CreateSheet grows the template row to fit the item list and
 * writes one item per row.
 */
using System;
using System.Collections.Generic;
using Microsoft.Office.Interop.Excel;
using MelbeNor.beans;

namespace MelbeNor.mitenix
{
    public class ReptA3_2_1Sheet : ReportWorksheet
    {
        public ReptA3_2_1Sheet(Microsoft.Office.Interop.Excel.Workbook wb, ReportInfo reportInfo)
            : base(wb, reportInfo)
        {
            // The worksheet is found by its tab name, so the workbook tab must keep exactly this
            // name.
            sht = wb.Worksheets["3-2.1 純資産分析（サマリ）"];
            reptInfo = reportInfo;
            startRow = 11;
            endRow = 32;
            startCol = 9;//列を固定しておき、ユーザーが決定報告書以外の帳票の調整を行えるようにするため、金額以外は、ここの値を使います。各帳票で別途に指定しません。
            startRangeCol = startCol;
            pidRow = 4; //PeriodIDは４行目から。
            peroidHeadRow = 4; //期間ヘッダー行は４行目から→記載する関係
            unitInfoRow = 4;//（単位：XXX円）
            unitInfoCol = 3;
            _pjNameRow = 1;
            _pjNameCol = 3;
            _rngStartRow = 2;
            _rngStartCol = 2;
        }

        //該当シートの起動行を取得
        public int getStartRow()
        {
            return startRow;
        }

        //該当シートの固有な情報をセットし、初期化行い
        public override void InitSheetWithCopyCol()
        {
            InitSheetAnalysisItemInfo();

            //期間テキストボックスの初期化
            sht.Cells[peroidHeadRow - 1, startCol].value = reptInfo.FromPeriodList[0] + "～";
            sht.Cells[peroidHeadRow, startCol].value = reptInfo.ToPeriodList[0];
            PrinttUnitInfo();
        }

        // STARTROWから各番号のデータを出力する。
        public void CreateSheet(List<ItemInfo> itemDataList)
        {
            Microsoft.Office.Interop.Excel.Range range, rngIns, srcRange, destRange;
            // With more than two items, the template row (columns 1–11) is inserted just below
            // itself Count−1 times, so 4 items give rows 11–14. With 0 or 1 item no rows are
            // added.
            for (int i = 1; i < itemDataList.Count && (itemDataList.Count > 2); i++)
            {
                range = sht.Range[sht.Cells[startRow, 1], sht.Cells[startRow, 11]];
                range.Copy(Type.Missing);
                rngIns = sht.Range[sht.Cells[startRow + 1, 1], sht.Cells[startRow + 1, 11]];
                rngIns.Insert(Microsoft.Office.Interop.Excel.XlInsertShiftDirection.xlShiftDown);
            }

            // With exactly two items, the template is copied over the existing row 12 instead of
            // inserting a row.
            if (itemDataList.Count == 2)
            {
                destRange = sht.Range[sht.Cells[startRow + 1, 1], sht.Cells[startRow + 1, 11]];
                srcRange = sht.Range[sht.Cells[startRow, 1], sht.Cells[startRow, 11]];
                srcRange.Copy(destRange);
            }

            int rpos = startRow;

            for (int i = 0; i < itemDataList.Count; i++)
            {
                sht.Cells[rpos, 3].value = itemDataList[i].RefNo;
                sht.Cells[rpos, 4].value = itemDataList[i].Comment;
                sht.Cells[rpos, 5].value = itemDataList[i].Comment2;
                sht.Cells[rpos, 6].value = itemDataList[i].ItemName;
                sht.Cells[rpos, 7].value = itemDataList[i].AnalyItemClsName;
                // The amount is scaled by ConvertUnit before it goes to column 9, and column 8 is
                // left as the template has it.
                double adjItemValue = ConvertUnit(itemDataList[i].ItemValue);
                sht.Cells[rpos, 9].value = adjItemValue;
                rpos++;
            }
        }
    }
}
