/*
 * Binds to the A2-3 worksheet and sets one fixed layout, with no split between standard and other
 * report modes. It has no CreateSheet override, so any sheet-writing behavior is inherited.
 */
using Excel = Microsoft.Office.Interop.Excel;
using MelbeNor.beans;
using System.Windows.Forms;
using MelbeNor.constant;

namespace MelbeNor.mitenix
{
    public class ReptA2_3Sheet : ReportWorksheet
    {
        public ReptA2_3Sheet(Excel.Workbook wb, ReportInfo reportInfo)
            : base(wb, reportInfo)
        {
            sht = wb.Worksheets[CommonConst.getA2SheetName("A2-3")];
            reptInfo = reportInfo;

            //各種位置情報の初期化

            startRow = 5;
            endRow = 110;
            startCol = 6;
            startRangeCol = startCol + 1;
            pidRow = 6;
            peroidHeadRow = pidRow;
            unitInfoRow = 6;
            unitInfoCol = 3;

            _rngStartRow = 8;
            _rngStartCol = 6;

            // Both template code columns are set to -1 instead of a column index.
            _tmplAnalysisCdCol = -1;
            _tmplDebitCreditCdCol = -1;

            _pjNameRow = 3;
            _pjNameCol = 3;

            unitInfoRow = 6;
            unitInfoCol = 3;
        }
    }
}
