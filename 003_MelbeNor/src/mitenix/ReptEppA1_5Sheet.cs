/*
 * Represents the A1_5 report sheet: the constructor looks up its worksheet by the name from
 * CommonConst, storing null if the lookup throws. It then stores the report info and sets layout
 * positions for either the standard or the other report type. CreateSheet is overridden with an
 * empty body, so this sheet writes nothing.
 */
using System;
using System.Collections.Generic;

namespace MelbeNor.mitenix
{
    public class ReptEppA1_5Sheet:ReptEppA1Sheet
    {
        public ReptEppA1_5Sheet(Microsoft.Office.Interop.Excel.Workbook wb,MelbeNor.beans.ReportInfo reportInfo)
            :base(reportInfo)
        {

            // Any exception during the name lookup leaves sht null, so code using this object must
            // allow a missing sheet.
            try {
                string sheetName = MelbeNor.constant.CommonConst.getSheetNameA1_5();
                sht = wb.Worksheets[sheetName];
            }
            catch (Exception) {
                this.sht = null;
            }
            this.reptInfo = reportInfo;
            if (MelbeNor.constant.CommonConst.isStdReport()) {
                initPosInfoStd();
            }
            else {
                initPosInfoDev();
            }

        }


        /// <summary>
        /// 配置情報を初期化する。
        /// </summary>
        private void initPosInfoDev() {
            // Alternative layout: header, start, project-name and unit rows sit lower and columns
            // further right than in the standard layout.
            headRowNo             = 15;// ヘッダ列の行番号
            periodStartColNo      = 12;//  期間の開始列
            itemColNo             = 11;//  勘定科目の列
            startRow              = 14;
            endRow                = 20;
            _tmplAnalysisCdCol    = 2; //テンプレートの分析コードの列
            _tmplDebitCreditCdCol = 1; //テンプレートの借方貸方コードの列
            _tmplSummaryDetailCol = 3; //テンプレートの摘要区分コードの列
            _pjNameRow            = 12;
            _pjNameCol            = 11;
            unitInfoRow           = 15;
            unitInfoCol           = 11;
        }

        /// <summary>
        /// 配置情報を初期化する。
        /// </summary>
        private void initPosInfoStd() {
            // Only the header, start, project-name and unit positions differ between the two
            // layouts; endRow 20 and template columns 1 to 3 are the same.
            headRowNo             = 4;  // ヘッダ列の行番号
            periodStartColNo      = 5;  //  期間の開始列
            itemColNo             = 4;  //  勘定科目の列
            startRow              = 3;
            endRow                = 20;
            _tmplAnalysisCdCol    = 2; //テンプレートの分析コードの列
            _tmplDebitCreditCdCol = 1; //テンプレートの借方貸方コードの列
            _tmplSummaryDetailCol = 3; //テンプレートの摘要区分コードの列
            _pjNameRow            = 1;
            _pjNameCol            = 4;
            unitInfoRow           = 4;
            unitInfoCol           = 4;
        }

        /// <summary>
        /// Empty override: calling CreateSheet on this type leaves the worksheet unchanged.
        /// </summary>
        override public void CreateSheet(List<string> analyCdList, MelbeNor.beans.PeriodsData plData) {
        }

    }
}
