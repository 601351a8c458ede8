/*
 * Read-only wrapper over an EPPlus border edge, returning its RGB colour string and its style enum
 * cast to int.
 */
using OfficeOpenXml;
using OfficeOpenXml.Style;

namespace MelbeNor.eppxls
{
	public class EppXlsBorderStyle
	{
		private ExcelBorderItem _brd;

		public EppXlsBorderStyle(ExcelBorderItem brd) {
			_brd = brd;
		}
	
		public string ColorRgb { 
			get { return _brd.Color.Rgb;}
		}

		public int Style {
			get {	return (int) _brd.Style;}
		}
	}
}
