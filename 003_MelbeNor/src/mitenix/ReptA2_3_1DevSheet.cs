/*
 * Binds the A2-3-1 detail worksheet and sets the inherited row and column positions that describe
 * its layout and the template area its formulas and item names come from.
 */
using Microsoft.Office.Interop.Excel;
using MelbeNor.beans;
using MelbeNor.constant;

namespace MelbeNor.mitenix
{
    /// <summary>
    /// 明細書1シート
    /// </summary>
    public class ReptA2_3_1DevSheet : ReportWorksheet
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="wb">ワークブック</param>
        /// <param name="reportInfo">設定情報</param>
        public ReptA2_3_1DevSheet(Workbook wb, ReportInfo reportInfo)
            : base(wb, reportInfo)
        {
            // The sheet is found by the name CommonConst maps from the code "A2-3-1".
            sht = wb.Worksheets[CommonConst.getA2SheetName("A2-3-1")];
            reptInfo = reportInfo;

            //rowCol情報
            startRow = 14;
            // The data area is fixed at rows 14 through 100, while the A2-4 detail sheet computes
            // its end row.
            endRow = 100;
            startCol = 12;
            startRangeCol = 13;
            pidRow = 15;
            peroidHeadRow = 15;
            unitInfoRow = 15;
            unitInfoCol = 11;
            _pjNameRow = 12;
            _pjNameCol = 11;

            //テンプレートから数式、項目名を取得する情報
            _rngStartRow = 13;
            _rngStartCol = 10;
            _tmplAnalysisCdCol = 1;
            _tmplDebitCreditCdCol = 2;
        }
    }
}
