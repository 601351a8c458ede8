/*
 * Binds the A1_4 worksheet of an existing workbook and fills the inherited cell-position fields
 * through initPosInfoStd or initPosInfoDev, chosen by CommonConst.isStdReport(). This constructor
 * body runs after the base constructor, so these values override any the base assigned.
 * CreateSheet does nothing, leaving the sheet's contents as the workbook already has them.
 */
using System;
using System.Collections.Generic;
using MelbeNor.beans;
using MelbeNor.constant;
using Excel = Microsoft.Office.Interop.Excel;

namespace MelbeNor.mitenix
{
    public class ReptA1_4Sheet : ReptA1Sheet
    {
        public ReptA1_4Sheet (Excel.Workbook wb, ReportInfo reportInfo) : base(wb, reportInfo)
        {
            // If looking the sheet up by name throws, sht stays null instead of construction
            // failing.
            try
            {
            	sht = wb.Worksheets[CommonConst.getSheetNameA1_4()];
            }
            catch (Exception)
            {
                sht = null;
            }
            reptInfo =reportInfo;


            if (CommonConst.isStdReport())
            {
                initPosInfoStd();
            }
            else
            {
                initPosInfoDev();
            }
        }

        // 開発用Excelフォーマット用のセル位置変数初期化
        private void initPosInfoDev()
        {
            // Rows run from 14 to 21 in this layout and from 3 to 9 in the standard one; in both
            // the unit cell shares the header row and item column.
            headRowNo = 15; // 年度の行を設定する
            periodStartColNo = 12;
            itemColNo = 11;
            startRow = 14;
            endRow = 21;	//担当者提供シートはここが異なる
            _tmplAnalysisCdCol = 2;
            _tmplDebitCreditCdCol = 1;
            _tmplSummaryDetailCol = 3;

            _pjNameRow = 12;
            _pjNameCol = 11;

            unitInfoRow = 15;
            unitInfoCol = 11;
        }

        // 標準Excelフォーマット用のセル位置変数初期化
        private void initPosInfoStd()
        {
            headRowNo = 4; // 年度の行を設定する
            periodStartColNo = 5;
            itemColNo = 4;
            startRow = 3;
            endRow = 9;	//担当者提供シートはここが異なる
            _tmplAnalysisCdCol = 2;
            _tmplDebitCreditCdCol = 1;
            _tmplSummaryDetailCol = 3;

            _pjNameRow = 1;
            _pjNameCol = 4;

            unitInfoRow = 4;
            unitInfoCol = 4;
        }

        public override void CreateSheet(List<string> analyCdList, PeriodsData plData)
        {
            // 基本プログラムで作成済みシートを使用するため何も処理しない
        }
    }
}
