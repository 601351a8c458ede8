using System.Collections.Generic;
using MelbeNor.constant;

namespace MelbeNor.beans.mc
{
	/// <summary>
	/// 確率分布情報
	/// </summary>
	///
	public class DistriParamDef
	{
		private string _shtId = "";
		private int _rowIdx = 0;
		private int colIdx = 0;
		private IfParamDistri _paramValue = null;
		private string _name = "";
		private string _evalFlg = "N";
		private List<double> _distriDatas = new List<double>();

        /// <summary>
        /// 情報クローン関数
        /// </summary>
        /// <returns>クローン情報</returns>
        public DistriParamDef GetClone()
        {
			// Builds a separate instance with the same sheet position, name, flag and data points;
			// the data list is copied element by element, so later edits to either list do not
			// touch the other.
			DistriParamDef cloneData = new DistriParamDef();
            cloneData._shtId = _shtId;
			// The parameter object is cloned through its own GetClone; a definition whose
			// parameters were never set keeps them unset in the clone.
			cloneData._paramValue = _paramValue == null ? null : _paramValue.GetClone();
			cloneData._name = _name;
			cloneData._evalFlg = _evalFlg;
			cloneData._rowIdx = _rowIdx;
			cloneData.colIdx = colIdx;
			for (int i = 0; i< _distriDatas.Count; i++)
			{
				cloneData._distriDatas.Add(_distriDatas[i]);
			}
			return cloneData;
		}

		/// <summary>
		/// The setter stores the given list itself, so the caller and this object share it
		/// afterwards.
		/// </summary>
		public List<double> DistriDatas
		{
			get
			{
				return _distriDatas;
			}
			set
			{
				_distriDatas = value;
			}
		}

		/// <summary>
		/// 確率分布情報関数
		/// </summary>
		/// <returns></returns>
		public DistriType GetDistributionType()
		{
			// A definition without parameters reports NOT_DEF rather than failing, so callers can
			// test the type before reading parameter values.
			if (_paramValue == null)
			{
				return DistriType.NOT_DEF;
			}
			return _paramValue.getDistriType();
		}

		/// <summary>
		/// 評価フラグ
		/// </summary>
		public string EvalFlag
		{
			get
			{
				return _evalFlg;
			}
			set
			{
				_evalFlg = value;
			}
		}

		/// <summary>
		/// シートID
		/// </summary>
		public string SheetId
		{
			get
			{
				return _shtId;
			}
			set
			{
				_shtId = value;
			}
		}

		/// <summary>
		/// 行位置を取得、設定します
		/// </summary>
		public int RowIndex
		{
			get
			{
				return _rowIdx;
			}
			set
			{
				_rowIdx = value;
			}
		}

		/// <summary>
		/// 列を取得、設定します
		/// </summary>
		public int ColumnIndex
		{
			get
			{
				return colIdx;
			}
			set
			{
				colIdx = value;
			}
		}

		/// <summary>
		/// パラメータ値情報を設定、取得します
		/// </summary>
		public IfParamDistri ParameterValues
		{
			get
			{
				return _paramValue;
			}
			set
			{
				_paramValue = value;
			}
		}

		/// <summary>
		/// 名前を取得、設定します
		/// </summary>
		public string Name
		{
			get
			{
				return _name;
			}
			set
			{
				_name = value;
			}
		}
	}
}
