/*
 * Read-only wrapper over an EPPlus address, reporting how many rows and columns it spans.
 */
using OfficeOpenXml;

namespace MelbeNor.eppxls
{
	public class EppXlsDimension
	{
	
		private ExcelAddressBase _dimension;

		public EppXlsDimension(ExcelAddressBase d) {
			_dimension = d;
		}
			
		public int Rows { get {return _dimension.Rows;} }
		public int Columns { get {return _dimension.Columns;} }
	}
}
