/*
 * Builds tab pages for an estimate from the sheet list held in an EstInfo, and fills that list
 * from EstTemplateInfoStd. The static Get…SheetsInfo methods append sheet id and type pairs for
 * the main, estimate and analysis-index groups, and GetAllSheetsInfo calls them in that order.
 * InitPages reads only the first listed sheet from the Excel application and creates the other
 * pages without it. LoadPage reads one sheet by index into a new, filled page.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using MelbeNor.beans;
using MelbeNor.utils;
using MelbeNor.guiComp;
using MelbeNor.constant;

namespace MelbeNor.helper {

	public class EstResultLoader {
		private EstInfo _tmplInfo;
		
		~EstResultLoader() {
		}
		
		public EstResultLoader(EstInfo tmplInfo) {
			_tmplInfo = tmplInfo;
		}
		
		/// <summary>
		/// Needs at least one sheet in the list, because list[0] is read without a check; with
		/// exactly one sheet the loop does nothing and a single page is returned. Unlike LoadPage,
		/// progress is used without a null check.
		/// </summary>
		public List<EstTabPage> InitPages(ExcelApp xlsApp, InProcProgressUtil progress) {
			List<EstTabPage> result = new List<EstTabPage>();
			List<EstTemplateSheetInfo> list = this._tmplInfo.GetSheetInfo();
			
			SheetContent cont = SheetAccesser.ReadFromSheet(xlsApp, list[0].SheetId, list[0].SheetType);
			EstTabPage page = new EstTabPage(list[0].SheetId, list[0], xlsApp);
			
			page.SetSheetInfo(cont);
			result.Add(page);
			
        	// Progress is set to 90 once the first sheet has been read; the remaining pages are
        	// created without reading any sheet.
        	int var = 90;
        	progress.SetProgress(var);

			// Pages from index 1 on get a null ExcelApp and no SetSheetInfo call; LoadPage can
			// build a filled page for any of these indices.
			for(int ix = 1; ix < list.Count; ix++) {
				page = new EstTabPage(list[ix].SheetId, list[ix], null);
				result.Add(page);
			}
        	
			return result;
		}
		
		
		/// <summary>
		/// shtNo indexes the same list as InitPages, so 0 is the first listed sheet; an index
		/// outside the list throws from the list indexer. A null progress is allowed and only skips
		/// the update to 70.
		/// </summary>
		public EstTabPage LoadPage(int shtNo, ExcelApp xlsApp, InProcProgressUtil progress) {
			List<EstTemplateSheetInfo> list = this._tmplInfo.GetSheetInfo();
			SheetContent cont = null;
			EstTabPage page = null;
			
			if(progress != null) {
				progress.SetProgress(70);
			}
			
			cont = SheetAccesser.ReadFromSheet(xlsApp, list[shtNo].SheetId, list[shtNo].SheetType);
			page = new EstTabPage(list[shtNo].SheetId, list[shtNo], xlsApp);
			
			page.SetSheetInfo(cont);
			
			return page;
		}
		
		/////////////////////////////////////////////////////////////////////
		///// Methods for Template Rule Infomation Accessing ////////////////
		/////////////////////////////////////////////////////////////////////

        public static bool GetMainSheetsInfo(EstInfo estInfo) {


			bool result = true;
			int len = 0;
			
	       // When isStdReport is false, len stays 0, nothing is added and the method still returns
	       // true.
	       if( CommonConst.isStdReport() ){
	            len = EstTemplateInfoStd.GetMainSheetsCount();
	        }
	        
			for(int i=0; i < len; i++) {
				String sheetId 		= EstTemplateInfoStd.GetMainSheetIdAt(i);
				String sheetType    = EstTemplateInfoStd.GetMainSheetTypeAt(i);
				
				EstTemplateSheetInfo tsInfo = new EstTemplateSheetInfo(sheetId, sheetType);
				
				estInfo.AddSheetInfo(tsInfo);
			}
			
			return result;
		}
		
        /// <summary>
        /// Same steps as GetMainSheetsInfo, using the estimate-sheet count, ids and types.
        /// </summary>
        public static bool GetEstimateSheetsInfo(EstInfo estInfo) {


			bool result = true;
			int len = 0;
			
	       if( CommonConst.isStdReport() ){
	            len = EstTemplateInfoStd.GetEstimateSheetsCount();
	        }
	        
			for(int i=0; i < len; i++) {
				String sheetId 		= EstTemplateInfoStd.GetEstimateSheetIdAt(i);
				String sheetType 	= EstTemplateInfoStd.GetEstimateSheetTypeAt(i);
				
				EstTemplateSheetInfo tsInfo = new EstTemplateSheetInfo(sheetId, sheetType);
				
				estInfo.AddSheetInfo(tsInfo);
			}
			
			return result;
		}
		
        /// <summary>
        /// Same steps again, using the analysis-index sheet count, ids and types.
        /// </summary>
        public static bool GetAnalysisIndexSheetsInfo(EstInfo estInfo) {

			bool result = true;
			int len = 0;
			
	       if( CommonConst.isStdReport() ){
	            len = EstTemplateInfoStd.GetAnalysisIndexSheetsCount();
	        }
	        
			for(int i=0; i < len; i++) {
				String sheetId 		= EstTemplateInfoStd.GetAnalysisIndexSheetIdAt(i);
				String sheetType 	= EstTemplateInfoStd.GetAnalysisIndexSheetTypeAt(i);
				
				EstTemplateSheetInfo tsInfo = new EstTemplateSheetInfo(sheetId, sheetType);
				
				estInfo.AddSheetInfo(tsInfo);
			}
			
			return result;
		}
		
		/// <summary>
		/// The call order fixes the list order as main, estimate, then analysis-index sheets, so
		/// when any main sheets exist, the sheet InitPages reads first is the first main sheet.
		/// Returns true without looking at the three results.
		/// </summary>
		public static bool GetAllSheetsInfo(EstInfo estInfo) {

			bool result = true;
			
			GetMainSheetsInfo(estInfo);
			GetEstimateSheetsInfo(estInfo);
			GetAnalysisIndexSheetsInfo(estInfo);
			
			return result;
		}
	}
}
