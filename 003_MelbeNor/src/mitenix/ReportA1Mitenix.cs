/*
 * Fills a report sheet's rows from its GROUP1 analysis items. Items marked "S" go to
 * SetSummaryItems, and items marked "D" go to SetSummaryItemWithDetail with its last flag false.
 * Items with any other marker are skipped.
 */
using System;
using System.Windows.Forms;

using MelbeNor.guiComp;

using MelbeNor.beans;
using MelbeNor.estAction.cmnProc;
using MelbeNor.frm;

namespace MelbeNor.mitenix
{
    class ReportA1Mitenix : BaseReportMitenix
    {
  
        public void GenerateReportSheet(ReptA1Sheet reptSheet, ReportInfo reptInfo, string reptType)
        {
            var sheetAnalysisItems = reptSheet.GetSheetAnalysisItemSortedList("GROUP1");
            // Walks the sorted list from the last index down to 0; an empty list writes nothing.
            for (int i = sheetAnalysisItems.Count - 1; i >= 0; i--)
            {
                var itemInfo = sheetAnalysisItems.Values[i];
                if (itemInfo.summaryDetail.Equals("S"))
                {
                    SetSummaryItems(reptSheet, reptInfo, itemInfo.analysisCd,
                                        itemInfo.debitCreditCd, reptType, itemInfo.row);
                }
                else if (itemInfo.summaryDetail.Equals("D"))
                {
                    SetSummaryItemWithDetail(reptSheet, reptInfo,
                        itemInfo.analysisCd, itemInfo.debitCreditCd,
                        reptType, itemInfo.row, false);
                }
            }

       }

    }

}
