/*
 * Wraps one Excel process and one workbook, both opened lazily: every getter calls Open with the
 * stored visibility, so first use starts Excel. Quit drops both references, so the next use starts
 * a fresh process. SaveAs repoints the stored path at the saved file, so a later reopen loads that
 * file.
 */
using System;
using Excel = Microsoft.Office.Interop.Excel;

namespace MelbeNor.beans
{
	/// <summary>
	/// Excel のブック 1 冊を扱うラッパー。ブックは最初に使うときに開き、Quit まで開いたまま
	/// (Quit のあとに使えばまた開く)。パスが空文字なら新しいブックを作る。
	/// </summary>
	public class ExcelApp
	{
		private string _filePath;
		private bool _visible;
		private Excel.Application _xlsApp;
		private Excel.Workbook _book;

		public ExcelApp(string path, bool visible) {
			_filePath = path;
			_visible = visible;
		}

		public void Open(bool visible) {
			// Only the first call after construction or Quit starts Excel, so a visible argument
			// passed later has no effect; SetVisible changes visibility afterwards.
			if (_xlsApp == null) {
				_xlsApp = new Excel.Application();
				_book = _filePath.Length == 0 ? _xlsApp.Workbooks.Add(Type.Missing) : _xlsApp.Workbooks.Open(_filePath);
				_xlsApp.Visible = visible;
			}
		}

		public Excel.Application GetApplication() {
			Open(_visible);
			return _xlsApp;
		}

		public Excel.Workbook GetActiveBook() {
			Open(_visible);
			return _book;
		}

		public string GetInputFilePath() {
			return _filePath;
		}

		// タブ名かコード名 ("Sheet9" など) で探す。無ければ null
		public Excel.Worksheet GetSheet(string shtName) {
			foreach (Excel.Worksheet sht in GetActiveBook().Worksheets) {
				if (sht.Name.Equals(shtName) || sht.CodeName.Equals(shtName)) {
					return sht;
				}
			}
			return null;
		}

		public void Save() {
			if (_book != null) {
				_book.Save();
			}
		}

		// 別名で保存し、以後はそのファイルを扱う
		public void SaveAs(string path) {
			GetActiveBook().SaveAs(path, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
				Excel.XlSaveAsAccessMode.xlNoChange, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
			_filePath = _book.FullName;
		}

		public void Quit() {
			if (_xlsApp != null) {
				_xlsApp.Quit();
				_xlsApp = null;
				_book = null;
			}
		}

		public void SetVisible(bool visible) {
			_visible = visible;
			// Hiding does not start Excel when it isn't running, but showing does, through
			// GetApplication.
			if (_xlsApp != null || visible) {
				GetApplication().Visible = visible;
			}
		}

		public void ShowExcel() {
			SetVisible(true);
		}

		// 画面の更新を止める/戻す (再計算は止めない)
		public void EnableRefresh(bool enable) {
			GetApplication().ScreenUpdating = enable;
		}
	}
}
