/*
 * Fills the net-asset analysis worksheet of an Excel report workbook. The constructor binds the
 * sheet by name and fixes its layout, with data rows from row 5 and amounts from column F.
 * InitSheetWithCopyCol writes the period header and unit info. CreateSheet writes one row per
 * analysis code, with amounts and source numbers.
 */
namespace MelbeNor.mitenix {
    using System.Collections.Generic;
    using MelbeNor.beans;
    using Microsoft.Office.Interop.Excel;
    using MelbeNor.dao;

    public class ReptA3_2_2Sheet : ReportWorksheet

	{
		public ReptA3_2_2Sheet(Workbook wb, ReportInfo reportInfo) : base(wb, reportInfo) {
			this.sht = wb.Worksheets["3-2.2 純資産分析結果"];
			this.reptInfo = reportInfo;
			this.startRow = 5;
			this.startCol = 6;		// Ｆ列
			this.startRangeCol = this.startCol;
			this.pidRow = this.startRow - 1;
			this._pjNameRow = 1;
			this._pjNameCol = 1;
			this.unitInfoRow = 4;
			this.unitInfoCol = 1;
			this._rngStartRow = 3;
			this._rngStartCol = 1;
			this._tmplAnalysisCdCol = 4;		// テンプレート用のD列：分析項目CD
			this._tmplDebitCreditCdCol = 5;		// テンプレート用のE列：貸借区分CD
		}

		public override void InitSheetWithCopyCol() {
			InitSheetAnalysisItemInfo();      // テンプレート用だけ
			// Only the first entry of each period list is used, so both lists need at least one
			// element.
			sht.Cells[3, this.startCol].Value = reptInfo.FromPeriodList[0] + "～" + reptInfo.ToPeriodList[0];
			this.PrinttUnitInfo();
		}

		public void CreateSheet(List<string> analyCdList, Dictionary<string, ItemInfo> itemDataDict) {

			int newRow = this.startRow;

			for (int i = 0; i < analyCdList.Count; i++) {
				string analyCd = analyCdList[i];
				string subAnalyCd = "";

				// Fixed list indexes skip extra rows kept for subtotal lines, so placement depends
				// on list order. For example, with no template match, code 0 lands on row 5 and
				// code 1 on row 7.
				if (i == 1) {  // 現金預金等 20115
					newRow += 1;
				} else if (i == 6) { // 有価証券くくり
					newRow += 1;
				} else if (i == 11) { // 棚卸資産くくり
					newRow += 1 + 1;	// 棚卸合計、(材料費、商品取扱高)
				} else if (i == 17) { // 固定資産ｸｸﾘ
					newRow += 1;
				} else if (i == 19) { // 経過勘定相殺前資産合計
					newRow += 1 + 1 + 1;	// 固定資産合計、資産計、経過勘定相殺前資産合計
				} else if (i == 28) { // 流動負債くくり
					newRow += 1;
				} else if (i == 29) { // 固定負債くくり
					newRow += 1 + 1 + 1;	// 流動負債計、固定負債計、負債計
				} else if (i == 36) { // 経過勘定相殺前純資産
					newRow += 1;
				}
				// A template row, meaning any result other than -1, overrides the counted row, and
				// counting resumes below it.
				int subitemNoRow = this.GetSheetAnalysisItemRow(analyCd, subAnalyCd, "GROUP1");
				if (subitemNoRow != -1) {
					newRow = subitemNoRow;
				}

				if (itemDataDict.ContainsKey(analyCd)) {
					// 金額設定
					ItemInfo item = itemDataDict[analyCd];
					double orgVal = this.ConvertUnit(NormalizeSheetRowItemOrgValue(newRow, 6, analyCd, subAnalyCd, item));
					double val = this.ConvertUnit(NormalizeSheetRowItemValue(newRow, 7, analyCd, subAnalyCd, item));
                    sht.Cells[newRow, 6].Value = orgVal;
                    // Column G keeps its existing content when the converted amount is zero.
                    if (val != 0) {
                        sht.Cells[newRow, 7].Value = val;
                    }
					// 出典のNo
					if (item.RefNo != 0) {
                        sht.Cells[newRow, 10].Value = item.RefNo;
					} else {
                        sht.Cells[newRow, 10].Value = "";
					}
				} else {
					// Codes without data get the text "0" in column F and a blank source number in
					// column J.
					this.sht.Cells[newRow, 6].Value = "0";       // 金額を0円に設定
                    sht.Cells[newRow, 10].Value = "";
				}

				newRow += 1;
			}
		}

	}
}
