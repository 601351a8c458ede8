/*
 * Holds the settings of one report: its name, project path and name, period range and period
 * lists, output file name, selected sheets, display and input units, and the row and column where
 * codes start. All values are set and read through plain properties, with no checks or
 * conversions. CloneFrom copies another instance's values in one call. Its scalar values are
 * copied, but the sheet map stays shared by reference, and the two period lists are rebuilt as new
 * lists. So a clone's period lists can change on their own, while changes to the sheet map are
 * seen by both instances.
 */
using System;
using System.Collections.Generic;


namespace MelbeNor.beans
{
	/// <summary>
	/// 連結開示パック案件情報を保持するインスタンス.
	/// </summary>
	public class ReportInfo
	{
		/// <summary>
		/// Starts as true for a new instance; CloneFrom overwrites it with the source's value.
		/// </summary>
		private bool _isCreateNew = true;
		
		protected String reptName;
		protected String projPath;
		protected String projName;
		
		protected String fromPeriod;
		protected String toPeriod;
		protected String reportFileName;
		
		/// <summary>
		/// Maps a sheet key to a flag; CloneFrom shares this same dictionary object rather than
		/// copying it.
		/// </summary>
		protected Dictionary<string, bool> _reptSheets; 
		
		protected long unitValue;
		protected String unitName;
		
		protected String inputUnitName;
		protected long inputUnitValue;
		
		/// <summary>
		/// Null until assigned through the property or filled by CloneFrom; after CloneFrom both
		/// lists are non-null.
		/// </summary>
		private List<String> fromPeriodList = null;
		private List<String> toPeriodList = null;
		
		protected int _codeStartRow;
		protected int _codeStartCol;
		
		/// <summary>
		/// Copies every field from reptInfo into this instance; the sheet map is shared and the
		/// period lists are copied element by element.
		/// </summary>
		public void CloneFrom(ReportInfo reptInfo) {
			reptName    = reptInfo.reptName;
			projPath    = reptInfo.projPath;
			projName    = reptInfo.projName;
			fromPeriod  = reptInfo.fromPeriod;
			toPeriod    = reptInfo.toPeriod;
			reportFileName = reptInfo.reportFileName;

			// Reference copy: adding or changing an entry through either instance affects the
			// other.
			_reptSheets = reptInfo._reptSheets;
			
			_codeStartCol = reptInfo._codeStartCol;
			_codeStartRow = reptInfo._codeStartRow;
			
			unitValue   = reptInfo.unitValue;
			unitName    = reptInfo.unitName;
			inputUnitName  = reptInfo.inputUnitName;
			inputUnitValue = reptInfo.inputUnitValue;
			_isCreateNew = reptInfo._isCreateNew;
			
			// New lists are created even when the source lists are null, so the clone ends with
			// empty lists rather than null.
			fromPeriodList = new List<String>();
			toPeriodList = new List<string>();
			
			// The null test sits in the loop condition, so a null source list skips the loop and
			// leaves this list empty.
			for(int i=0; reptInfo.fromPeriodList != null && i < reptInfo.fromPeriodList.Count; i++ ) {
				fromPeriodList.Add(reptInfo.fromPeriodList[i]);
			}
			
			for(int j=0; reptInfo.toPeriodList != null && j < reptInfo.toPeriodList.Count; j++ ) {
				toPeriodList.Add(reptInfo.toPeriodList[j]);
			}
		}
		
		public bool IsCreateNew {
			get { return _isCreateNew; }
		    set { _isCreateNew = value; }
		}
		
		public int CodeStartRowNo {
			get { return _codeStartRow; }
			set { _codeStartRow = value; }
		}
		
		public int CodeStartColNo {
			get { return _codeStartCol; }
			set { _codeStartCol = value; }
		}
		
		public Dictionary<string, bool> ReportSheets {
			get { return _reptSheets; }
			set { _reptSheets = value; }
		}
		
		public String ReportFileName {
			get { return reportFileName; }
			set { reportFileName = value; }
		}
		
		public String ReptName {
			get { return reptName; }
			set { reptName = value; }
		}
		
		public String ProjPath {
			get { return projPath; }
			set { projPath = value; }
		}
		
		public String ProjName {
			get { return projName; }
			set { projName = value; }
		}
		
		public String FromPeriod{
			get { return fromPeriod; }
			set { fromPeriod = value; }
		}
		
		public String ToPeriod{
			get { return toPeriod; }
			set { toPeriod = value; }
		}
		
		public long UnitValue{
			get { return unitValue; }
			set { unitValue = value; }
		}
		
		public String UnitName{
			get { return unitName; }
			set { unitName = value; }
		}
		
		public long InputUnitValue{
			get { return inputUnitValue; }
			set { inputUnitValue = value; }
		}
		
		public String InputUnitName{
			get { return inputUnitName; }
			set { inputUnitName = value; }
		}
		
		/// <summary>
		/// Returns the stored list itself, so callers modify it in place; may be null if never set.
		/// </summary>
		public List<String> FromPeriodList {
			get { return fromPeriodList; }
			set { fromPeriodList = value; }
		}
		public List<String> ToPeriodList {
			get { return toPeriodList; }
			set { toPeriodList = value; }
		}
	}
}
