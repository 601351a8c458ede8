/*
 * Wraps one EPPlus worksheet and forwards sheet-level actions to it: inserting and copying rows
 * and columns, deleting the sheet, and toggling its visibility. It also forwards per-cell reads
 * and writes, using EPPlus's 1-based row and column numbers. Style lookups return new read-only
 * border and font wrappers on each call.
 */
using System;
using OfficeOpenXml;
using OfficeOpenXml.Style;

namespace MelbeNor.eppxls
{
	public class EppXlsWorkSheet
	{
		private ExcelWorksheet _sht;

		
		public EppXlsWorkSheet(ExcelWorksheet sht) {
			_sht = sht;
		}
						
		public void AutoFitColumns() {
			_sht.Cells.AutoFitColumns();			
		}
			
		public void InsertRow(int rowInsTo,int copyStylesFromRow) {		
			if (copyStylesFromRow <= 0) {
				_sht.InsertRow(rowInsTo,1);
				return;
			}
			// A source row at or below the insert point moves down by one, so its index is bumped;
			// for example, inserting at 5 and copying from 7 passes 8, while copying from 3 passes
			// 3.
			int row = copyStylesFromRow;
			if (row >= rowInsTo) 
				row++; // since we're going to insert 
			_sht.InsertRow(rowInsTo,1,row);
		}

	
		public void InsertColumn(int colInsTo,int copyStylesFromCol) {		
			if (copyStylesFromCol <= 0) {
				_sht.InsertColumn(colInsTo,1);			
				return;
			}
			// Same shift as in InsertRow: a source column at or right of colInsTo passes its index
			// plus one.
			int col = copyStylesFromCol;
			if (col >= colInsTo) 
				col++; // since we're going to insert 
			_sht.InsertColumn(colInsTo,1,col);			
		}

		/// <summary>
		/// Copies fromCol from row 1 down to the last used row onto toCol; Dimension is null on an
		/// empty sheet, so this needs at least one used cell.
		/// </summary>
		public void CopyColumn(int fromCol,int toCol) {
			_sht.Cells[1,fromCol,_sht.Dimension.End.Row,fromCol].Copy(_sht.Cells[1,toCol,_sht.Dimension.End.Row,toCol]);
		}
	
		/// <summary>
		/// Copies fromRow across columns 1 to the last used column onto toRow.
		/// </summary>
		public void CopyRow(int fromRow,int toRow) {
			_sht.Cells[fromRow,1,fromRow,_sht.Dimension.End.Column].Copy(_sht.Cells[toRow,1,toRow,_sht.Dimension.End.Column]);
		}

		public EppXlsDimension Dimension {
			get {	return new EppXlsDimension(_sht.Dimension); }
		}
	
		public int MaxRowNo {
			get {
				return _sht.Dimension.End.Row;
			}
		}


		public int MaxColumnNo {
			get {
				return _sht.Dimension.End.Column;
			}			
		}

		/// <summary>
		/// Only Hidden reads as not visible, so a VeryHidden sheet reports true; setting false
		/// always uses plain Hidden.
		/// </summary>
		public bool Visible {
			get { 
				bool rv = true;
				if (_sht.Hidden.Equals(eWorkSheetHidden.Hidden)) rv = false;
				return rv;
			}
			set { 
				if (value == true) {
					_sht.Hidden = eWorkSheetHidden.Visible;
				}
				else {
					_sht.Hidden = eWorkSheetHidden.Hidden;
				}	
			}
		}

		public void Delete() {			
			// The workbook is taken first, then the sheet's XML is emptied before the sheet is
			// removed from the collection.
			ExcelWorkbook wb = _sht.Workbook;
			_sht.WorksheetXml.RemoveAll();
			wb.Worksheets.Delete(_sht);			
		}

		public string GetSheetName() {
			return _sht.Name;
		}

		public bool ColumnHidden(int idx) {
			return _sht.Column(idx).Hidden;
		}

		public bool RowHidden(int idx) {
			return _sht.Row(idx).Hidden;
		}

		public object GetCellValue(int row,int col) {
			return _sht.Cells[row,col].Value;
		}

		public void SetCellValue(int row,int col,object val) {
			_sht.Cells[row,col].Value = val;
		}

		public string GetCellFormat(int row,int col) {
			return _sht.Cells[row,col].Style.Numberformat.Format;
		}

		public string GetCellFormula(int row,int col) {
			return _sht.Cells[row,col].Formula;
		}

		public string GetCellBackColorRgb(int row,int col) {
			ExcelColor clr =  _sht.Cells[row,col].Style.Fill.BackgroundColor;
			return clr.Rgb;
		}

		/// <summary>
		/// The four border getters differ only in the edge they wrap.
		/// </summary>
		public EppXlsBorderStyle GetCellBorderTop(int row,int col) {
			ExcelBorderItem brd = 	_sht.Cells[row,col].Style.Border.Top;
			EppXlsBorderStyle style = new EppXlsBorderStyle(brd);
			return style;
		}

		public EppXlsBorderStyle GetCellBorderBottom(int row,int col) {
			ExcelBorderItem brd = 	_sht.Cells[row,col].Style.Border.Bottom;
			EppXlsBorderStyle style = new EppXlsBorderStyle(brd);
			return style;
		}

		public EppXlsBorderStyle GetCellBorderLeft(int row,int col) {
			ExcelBorderItem brd = 	_sht.Cells[row,col].Style.Border.Left;
			EppXlsBorderStyle style = new EppXlsBorderStyle(brd);
			return style;
		}

		public EppXlsBorderStyle GetCellBorderRight(int row,int col) {
			ExcelBorderItem brd = 	_sht.Cells[row,col].Style.Border.Right;
			EppXlsBorderStyle style = new EppXlsBorderStyle(brd);
			return style;
		}

		public EppXlsFont GetCellFont(int row,int col) {
			ExcelFont fnt = 	_sht.Cells[row,col].Style.Font;
			EppXlsFont rfnt = new EppXlsFont(fnt);
			return rfnt;
		}


	}
}
