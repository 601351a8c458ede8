/*
 * Holds a Monte Carlo parameter set for one project and simulation name: distribution definitions
 * found by name, output definitions, a sample count and descriptive text. IsDifferent and Refresh
 * walk this instance's definitions and match each by name in another set through GetParameterById,
 * comparing or copying values by the other set's distribution type. GetClone deep-copies both
 * lists through each element's GetClone so the copy can be edited independently.
 */
using System;
using System.Collections.Generic;

using MelbeNor.constant;

namespace MelbeNor.beans.mc {
	public class McParam {
		public static string PARAM_ID_SalesGrowthRate = "売上成長率";
		public static string PARAM_ID_CostOfSalesRatio_VariableCost = "売上原価率-変動費分";
		public static string PARAM_ID_CostOfSalesRatio_FixedCost = "売上原価率-固定費分";
		public static string PARAM_ID_SellingAndAdminExpenses_VariableCost = "販管費率-変動費分";
		public static string PARAM_ID_SellingAndAdminExpenses_FixedCost = "販管費率-固定費分";
		public static string PARAM_ID_AccountReceivable_Turnover = "売上債権回転率";
		public static string PARAM_ID_Inventory_Turnover = "棚卸資産回転率";
		public static string PARAM_ID_OtherCurrentAssets_Turnover = "その他流動資産回転率";
		public static string PARAM_ID_TradePayables_Turnover = "仕入債務回転率";
		public static string PARAM_ID_OutstandingDebt_Turnover = "未払い債務回転率";
		public static string PARAM_ID_OtherLiabilities_Turnover = "その他負債資産回転率";

		/// <summary>
		/// Tolerance for value comparisons; differences up to 1e-7 count as equal.
		/// </summary>
		private static double PARAM_DIFF_TD = 0.0000001;
		private int _sampleCnt;
		private string _projName = "";
		private string _simName = "";
		private string _paramName = "";
		private string _paramCmt = "";

		private List<DistriParamDef> _paramDef = new List<DistriParamDef>();
		private List<McSimOutputDef> _outputDef = new List<McSimOutputDef>();

		public McParam(string pjName, string simName) {
			_projName = pjName;
			_simName = simName;
		}


		/// <summary>
		/// True when srcParam is null, a definition is missing from it by name, or normal
		/// average/deviation or triangle min/max/mode differ beyond the tolerance; the loop stops
		/// at the first difference. Definitions present only in srcParam are never visited.
		/// </summary>
		public bool IsDifferent(McParam srcParam) {
			if( srcParam == null ) {
				return true;
			}
			bool bRtn = false;
			int n = 0;
			while (n < _paramDef.Count && !bRtn) {
				DistriParamDef param = _paramDef[n];
				DistriParamDef target = srcParam.GetParameterById(param.Name);
				if( target == null ) {
					bRtn = true;
				} else {
					// The type is taken from the source definition; types other than normal and
					// triangle never count as a difference.
					if( target.GetDistributionType().Equals(DistriType.NORMAL) ) {
						double bAvg = target.ParameterValues.GetParam(DistriParamType.DistriParamAvg);
						double bDev = target.ParameterValues.GetParam(DistriParamType.DistriParamDev);
						double pAvg = param.ParameterValues.GetParam(DistriParamType.DistriParamAvg);
						double pDev = param.ParameterValues.GetParam(DistriParamType.DistriParamDev);

						if( Math.Abs(bAvg - pAvg) > PARAM_DIFF_TD || Math.Abs(bDev - pDev) > PARAM_DIFF_TD ) {
							bRtn = true;
						}
					} else if( target.GetDistributionType().Equals(DistriType.TRIANGLE) ) {
						double pMin = param.ParameterValues.GetParam(DistriParamType.DistriParamMinVal);
						double pMax = param.ParameterValues.GetParam(DistriParamType.DistriParamMaxVal);
						double pLike = param.ParameterValues.GetParam(DistriParamType.DistriParamMaxLike);
						double bLike = target.ParameterValues.GetParam(DistriParamType.DistriParamMaxLike);
						double bMax = target.ParameterValues.GetParam(DistriParamType.DistriParamMaxVal);
						double bMin = target.ParameterValues.GetParam(DistriParamType.DistriParamMinVal);

						if (Math.Abs(pMin - bMin) > PARAM_DIFF_TD || Math.Abs(pMax - bMax) > PARAM_DIFF_TD || Math.Abs(pLike - bLike) > PARAM_DIFF_TD) {
							bRtn = true;
						}
					}
				}
				n++;
			}
			return bRtn;

		}
		/// <summary>
		/// Copies only the centre values from srcParam: a normal keeps its own deviation, and a
		/// triangle moves to the source mode while keeping its distances to min and max. Example:
		/// min 2, mode 5, max 9 with source mode 6 gives max 6+(9-5)=10 and min 6-(5-2)=3.
		/// </summary>
		public void Refresh(McParam srcParam) {
			if( srcParam == null ) return;

			for( int n=0; n<_paramDef.Count; n++ ) {
				DistriParamDef param = _paramDef[n];
				DistriParamDef target = srcParam.GetParameterById(param.Name);
				if( target != null ) {
					if (target.GetDistributionType().Equals(DistriType.NORMAL)) {
						double bAvg = target.ParameterValues.GetParam(DistriParamType.DistriParamAvg);
						param.ParameterValues.UpdateParam(DistriParamType.DistriParamAvg, bAvg);
					} else if (target.GetDistributionType().Equals(DistriType.TRIANGLE)) {
						// All old values are read before UpdateParam overwrites the mode, since
						// the old mode is needed to compute the shifted min and max.
						double pMin = param.ParameterValues.GetParam(DistriParamType.DistriParamMinVal ); 
						double pMax = param.ParameterValues.GetParam(DistriParamType.DistriParamMaxVal); 
						double pLike = param.ParameterValues.GetParam(DistriParamType.DistriParamMaxLike); 
						double bLike = target.ParameterValues.GetParam(DistriParamType.DistriParamMaxLike);
						param.ParameterValues.UpdateParam(DistriParamType.DistriParamMaxLike, bLike);

						double dd = bLike + (pMax - pLike);
						param.ParameterValues.UpdateParam(DistriParamType.DistriParamMaxVal, dd );
						dd = bLike - (pLike - pMin);
						param.ParameterValues.UpdateParam(DistriParamType.DistriParamMinVal, dd);
					}
				}
			}

		}

		/// <summary>
		/// Project and simulation names go through the constructor; the rest is copied field by
		/// field.
		/// </summary>
		public McParam GetClone() {
			McParam clon = new McParam(_projName, _simName);

			clon._paramName = _paramName;
			clon._paramCmt = _paramCmt;
			clon._sampleCnt = _sampleCnt;

			for (int n = 0; n < _paramDef.Count; n++) {
				clon._paramDef.Add(_paramDef[n].GetClone());
			}

			for (int n = 0; n < _outputDef.Count; n++) {
				clon._outputDef.Add(_outputDef[n].GetClone());
			}

			return clon;

		}

		/// <summary>
		/// Zero means unset and reads as 1000; negative values are returned unchanged.
		/// </summary>
		public int SampleCount {
			get {
				if( _sampleCnt == 0 )
					return 1000;

				return _sampleCnt;
			}
			set {
				_sampleCnt = value;
			}
		}
		public string ProjectKey {
			get { return _projName; }
		}

		public string SimName {
			get { return _simName; }
		}

		public string ParameterName {
			get { return _paramName; }
			set { _paramName = value; }
		}

		public string ParameterDescription {
			get { return _paramCmt; }
			set { _paramCmt = value; }
		}

		/// <summary>
		/// The getter hands out the live list, so callers' changes affect this instance; the setter
		/// replaces the reference.
		/// </summary>
		public List<DistriParamDef> ParameterDefinitions {
			get { return _paramDef; }
			set { _paramDef = value; }
		}

		/// <summary>
		/// Returns the first definition whose Name equals paramId, or null if none matches.
		/// </summary>
		public DistriParamDef GetParameterById(string paramId) {
			DistriParamDef retValue = null;
			for (int n = 0; n < _paramDef.Count && retValue == null; n++) {
				if (_paramDef[n].Name.Equals(paramId)) {
					retValue = _paramDef[n];
				}
			}
			return retValue;
		}

		public void AddParamDefinition(DistriParamDef p) {
			_paramDef.Add(p);
		}

		public List<McSimOutputDef> OutputDefinitions {
			get { return _outputDef; }
			set { _outputDef = value; }
		}

		public void AddOutputDefinition( McSimOutputDef def) {
			_outputDef.Add(def);
		}
	}
}
