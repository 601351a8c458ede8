/*
 * Holds a company name, a source file path and dividends per period in two parallel lists;
 * AddPeriod appends a zero dividend with each period so both lists keep the same indexes.
 */
using System;
using System.Collections.Generic;

using MelbeNor.utils;

namespace MelbeNor.beans {
	public class TsrFnlData {
		private string _filePath = "";
		private string _companyName = "";
		private List<string> _periodList = new List<string>();
		private List<double> _dividendList = new List<double>();

		public string FilePath {
			get { return _filePath; }
			set { _filePath = value; }
		}
		public string FileName {
			get {
				// With no separator LastIndexOf gives -1, so Substring(0) returns the whole path.
				int n = _filePath.LastIndexOf(System.IO.Path.DirectorySeparatorChar);
				return _filePath.Substring(n + 1);
			}
		}

		public string CompanyName {
			get { return _companyName; }
			set { _companyName = value; }
		}

		public void AddPeriod(string period) {
			_periodList.Add(period);
			_dividendList.Add(0);
		}

		public void SetDividendAt(int idx ,string unitName, double dividendVal ) {
			double unit = MathUtil.GetAmtUnit(unitName);
			// The value is scaled by the factor MathUtil.GetAmtUnit gives for the unit name; idx
			// must already exist through AddPeriod.
			_dividendList[idx] = unit * dividendVal ;
		}

		public double GetDividendAmt(string period) {
			// An unknown period gives -1 and the list index throws ArgumentOutOfRangeException.
			int idx = _periodList.IndexOf(period);
			double div = _dividendList[idx] ;
			return div;
		}

		public List<string> GetPeriods() {
			return _periodList;
		}
	}
}
