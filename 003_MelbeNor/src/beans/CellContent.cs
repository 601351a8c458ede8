/*
 * Holds the state of one grid cell: its row and column, its current text value and a type string,
 * display settings (colours, format string, four border definitions, font, visibility,
 * writability) and a list of description strings. Setting a new value through setContext keeps the
 * value it replaces, which PerviousValue then returns.
 */
using System;
using System.Drawing;
using System.Collections.Generic;

namespace MelbeNor.beans {
	public class CellContent {
		public FontDef Font {
			get { return _font; }
			set { _font = value; }
		}
		public XlsBorderDef BorderRight {
			get { return _brdRgt; }
			set { _brdRgt = value; }
		}
		public XlsBorderDef BorderLeft {
			get { return _brdLft; }
			set { _brdLft = value;}
		}
		public XlsBorderDef BorderBottom {
			get { return _brdBtm; }
			set { _brdBtm = value;}
		}
		public XlsBorderDef BorderTop {
			get { return _brdTop; }
			set { _brdTop = value; }
		}
		public String Format {
			get { return _fmt; }
			set { _fmt = value; }
		}
		/// <summary>
		/// Null until setContext is first called, because the constructor sets only the current
		/// value; after that it holds the value that the most recent setContext replaced.
		/// </summary>
		public String PerviousValue {
			get { return _prvValue; }
		}
		
		~CellContent() {
		}
		
		private Color _backColor = Color.White;
		private Color _textColor = Color.Black;
		
		private bool _isWritable = true;
		private bool _isVisible = true;
		
		private List<String> _description = new List<String>();
		
		private String _cellId = "";
		
		/// <summary>
		/// Each new cell starts with format "@" until Format is assigned.
		/// </summary>
		private String _fmt = "@";
		
		/// <summary>
		/// Each cell starts with its own border and font objects rather than shared ones.
		/// </summary>
		private XlsBorderDef _brdTop = new XlsBorderDef();
		private XlsBorderDef _brdBtm = new XlsBorderDef();
		private XlsBorderDef _brdLft = new XlsBorderDef();
		private XlsBorderDef _brdRgt = new XlsBorderDef();
		
		private FontDef _font = new FontDef();
		
		
		private int _rowNo;
		private int _colNo;
		private String _contextValue;
		private String _prvValue;
		private String _contentType;
		/// <summary>
		/// These strings are meant for the type argument of the constructor and ChangeCellType, but
		/// neither method checks against them, so any text is stored as given.
		/// </summary>
		public static readonly String TYPE_FORMULA = "FormulaType";
		public static readonly String TYPE_VALUE = "ValueType";
		public static readonly String TYPE_CHECKBOX = "CheckboxType";
		public static readonly String TYPE_COMBBOX 	= "CombboxType";
		// 罫線なし（XlsBorderDef.Style の値）
		public static class CellBorderStyle { public const int Nodata = 0; }
		
		/// <summary>
		/// Stores position, value and type as given, with no checks; every other setting keeps its
		/// field default.
		/// </summary>
		public CellContent(int rowNo, int colNo, String val, String type){
			this._rowNo = rowNo;
			this._colNo = colNo;
			this._contextValue = val;
			this._contentType = type;
		}
		public String CellId{
			get{return this._cellId;}
			set{this._cellId = value;}
		}
		
		public bool IsVisible{
			get{return this._isVisible;}
			set{this._isVisible = value;}
		}
		
		public String getContext(){
			return this._contextValue;
		}
		
		/// <summary>
		/// The old value must be copied before it is overwritten: with value "A", setContext("B")
		/// leaves PerviousValue "A" and the context "B". Calling it twice with the same value
		/// leaves both equal.
		/// </summary>
		public void setContext(String val){
			this._prvValue = this._contextValue;
			this._contextValue = val;
		}
		
		public String getContextType(){
			return this._contentType;
		}
		
		public Color getCellBackColor(){
			return this._backColor;
		}
		
		public void SetCellBackColor(Color c){
			this._backColor = c;
		}
		
		public Color getCellTextColor(){
			return this._textColor;
		}
		
		public void setCellTextColor(Color c){
			this._textColor = c;
		}
		
	    public int getRowNo(){
	        return this._rowNo;
	    }
	    
	    public int getColNo(){
	        return this._colNo;
	    }
		
		/// <summary>
		/// Returns the cell's own list, not a copy, so a caller that adds or removes entries
		/// changes the cell.
		/// </summary>
		public List<String> GetDescription(){
			return this._description;
		}
		
		public void AddDescription(String desc){
			this._description.Add(desc);
		}
		
		public bool isWritable{
			get{return this._isWritable;}
			set{this._isWritable = value;}
		}

		public void ChangeCellType(String type) {
			this._contentType = type;
		}
	}
}
