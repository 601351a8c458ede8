using System;
using System.IO;
using System.Linq;
using OfficeOpenXml;
 

namespace MelbeNor.eppxls
{
	/// <summary>
	/// Wraps one workbook file; the package is opened lazily on first use and stays open until
	/// Quit.
	/// </summary>
	public class EpExcelApp
	{
    
		private string _filePath;
		private ExcelPackage _xlsApp;

		public EpExcelApp(string path) {
			_filePath = path;
		}
		
		// Not to be used 
		public ExcelPackage GetApplication()  {			
			return _xlsApp;
		}
     	
		public string GetInputFilePath() {
			return _filePath;
		}

	
		/// <summary>
		/// Opens the package only once; if opening throws, the message is printed and the package
		/// stays null.
		/// </summary>
		private void CreateXlsInstance()  {
			if (_xlsApp == null) {
				try {
					FileInfo fi = new FileInfo(_filePath);					
					_xlsApp = new ExcelPackage(fi);
				}
				catch (Exception e) {
					Console.WriteLine(e.Message);
				}
			}
		}
		
		
		public void Save() {
			if (_xlsApp != null) {
				_xlsApp.Save();
			}
		}	

		public void Quit() {			
			if (_xlsApp != null) 
				_xlsApp.Dispose();
		}
		
		// returns the active book so that the methods like addsheet, removesheet can operate on the current active book
		private ExcelWorkbook GetActiveBook() {
			CreateXlsInstance();			
			return _xlsApp.Workbook;
		}

		// Delete the sheet; if deleting fails, hide it instead.
		public void DeleteSheet(string shtName) {
			// Sheet indexes start at 1 and -1 means not found, so this runs only for an existing
			// name.
			int shtCounts = GetSheetIndex(shtName);
			if (shtCounts > 0 ) {
				try {
					var del = _xlsApp.Workbook.Worksheets.SingleOrDefault(x=>x.Name == shtName);
					_xlsApp.Workbook.Worksheets.Delete(del);
				}
				catch(Exception) {					
					// Fallback when the delete throws: the sheet is kept but hidden.
					_xlsApp.Workbook.Worksheets[shtName].Hidden = eWorkSheetHidden.Hidden;												
				}
			}
		}

		// Get sheet based on the name
		public EppXlsWorkSheet GetSheet(string shtName) {
			EppXlsWorkSheet sht = null;
			int idx  = GetSheetIndex(shtName);
			// Not-found yields null instead of a wrapper.
			if (idx >= 0) {
			  sht = new EppXlsWorkSheet(this._xlsApp.Workbook.Worksheets[idx]);
			}
			return sht;
		}

		// Get sheet by index 
		public EppXlsWorkSheet GetSheet(int idx) {		
			CreateXlsInstance();			
			EppXlsWorkSheet sht = null;
			// Indexes 1 to Count are valid; anything else gives null.
			if (idx > 0 && idx <= _xlsApp.Workbook.Worksheets.Count) // to be consistent with epplus wiched begins from the index 1
			  sht = new EppXlsWorkSheet(_xlsApp.Workbook.Worksheets[idx]);
			return sht;
		}

		
		public int  GetSheetCount() {
			CreateXlsInstance();
			return _xlsApp.Workbook.Worksheets.Count;
		}

		public int GetSheetIndex(string shtName) {
			CreateXlsInstance();
			ExcelWorkbook wkbook = _xlsApp.Workbook;
			int idx = -1;
			// Stops at the first exact, case-sensitive name match.
			for (int i=1; wkbook!=null && (i<=wkbook.Worksheets.Count && idx < 0);i++) {
				string nm = wkbook.Worksheets[i].Name ; 
				if (nm.Equals(shtName)) {
					idx = i;
				}
			}
			return idx;            
		}
		public bool CreateSheet(string shtName) {
			bool rv = true;
			ExcelWorkbook activewb = GetActiveBook();
			int idx = GetSheetIndex(shtName);
			// An existing sheet with the same name is removed first, so the new sheet replaces it
			// and goes to the end.
			if (idx > 0 )
			  activewb.Worksheets.Delete(idx); 					
			activewb.Worksheets.Add(shtName);						
			return rv;
		}




    }
}
