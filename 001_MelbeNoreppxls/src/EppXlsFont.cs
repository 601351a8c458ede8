/*
 * Read-only wrapper over an EPPlus cell font, passing through its name, size, and its bold and
 * italic flags.
 */
using OfficeOpenXml;
using OfficeOpenXml.Style;

namespace MelbeNor.eppxls
{
	public class EppXlsFont
	{
		
		private ExcelFont _font;

		public EppXlsFont(ExcelFont fnt) {
			_font = fnt;
		}
	
		public string Name { get {return _font.Name;} }
		public double Size { get {return _font.Size;} }
		public bool Bold { get {return _font.Bold;} }
		public bool Italic { get {return _font.Italic;} }	
	}
}
