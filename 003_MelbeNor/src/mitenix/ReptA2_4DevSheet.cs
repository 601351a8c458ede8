/*
 * Binds the A2-4 worksheet and sets the same inherited layout positions as the A2-3-1 detail
 * sheet, except for a computed end row.
 */
using Microsoft.Office.Interop.Excel;
using MelbeNor.beans;
using MelbeNor.constant;

namespace MelbeNor.mitenix
{
    /// <summary>
    /// 事業活動明細書1シート
    /// </summary>
    public class ReptA2_4DevSheet : ReportWorksheet
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ReptA2_4DevSheet(Workbook wb, ReportInfo reportInfo)
            : base(wb, reportInfo)
        {
            // This is the same sheet name ReptA2_4Sheet binds, so the two classes address one
            // sheet with different layouts.
            sht = wb.Worksheets[CommonConst.getA2SheetName("A2-4")];
            reptInfo = reportInfo;

            startRow = 14;
            // The end row is 14 + 47 = 61.
            endRow = startRow + 47;
            startCol = 12;
            startRangeCol = 13;
            pidRow = 15;
            peroidHeadRow = 15;
            unitInfoRow = 15;
            unitInfoCol = 11;
            _pjNameRow = 12;
            _pjNameCol = 11;

            _rngStartRow = 13;
            _rngStartCol = 10;
            _tmplAnalysisCdCol = 1;
            _tmplDebitCreditCdCol = 2;
        }
    }
}
