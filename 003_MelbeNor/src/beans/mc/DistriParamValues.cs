/*
 * Holds one distribution parameter as an immutable pair: its kind, stored as the integer of
 * DISTRIBUTION_PARAM_NAME (0 to 4), and its value.
 */
namespace MelbeNor.beans.mc {
	public class DistriParamValues {

		public enum DISTRIBUTION_PARAM_NAME { EXPECTED_VALUE=0, STANDARD_DEVIATION=1, MAXIMUM=2,MINIMUM=3, CENTER=4};

		private int _paramName = -1;
		private double _paramValue=0 ;

		public int ParamName {
			get { return _paramName; }
		}
		public double ParamValue {
			get { return _paramValue; }
		}

		public DistriParamValues( DISTRIBUTION_PARAM_NAME name , double val ) {
			_paramName = (int)name;
			_paramValue = val;
		}
	}
}
