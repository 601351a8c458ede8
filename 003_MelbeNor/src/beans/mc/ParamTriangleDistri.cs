/*
 * Describes a triangular distribution by minimum, maximum and most-likely values, with optional
 * upper and lower limits whose flags record whether each was given. Setting UpperLimit or
 * LowerLimit through its property raises its flag, and only SetParams can clear one. UpdateParam
 * and GetParam reach just the three shape values, while GetParamList and SetParams carry all seven
 * fields as name/value strings, so a list from one can be fed to the other to restore an object.
 */
using System;
using System.Collections.Generic;
using MelbeNor.constant;

namespace MelbeNor.beans.mc
{
    public class ParamTriangleDistri : IfParamDistri
    {
        private double _minVal;
        private double _maxVal;
        private double _maxLike;

        private double _upperLmt;
        private double _lowLmt;
        //不確実性を設定しているかどうか
        private Boolean _isUpperSet;
        private Boolean _isLowerSet;

        private DistriType _type = DistriType.TRIANGLE;

        public ParamTriangleDistri()
        {
        }

        /// <summary>
        /// No ordering among the three values is checked; the limits stay 0 with their flags false.
        /// </summary>
        public ParamTriangleDistri(double minVal, double maxVal, double maxLike)
        {
            _minVal = minVal;
            _maxVal = maxVal;
            _maxLike = maxLike;
        }

        public IfParamDistri GetClone()
        {
            ParamTriangleDistri clone = new ParamTriangleDistri(_minVal, _maxVal, _maxLike);
            return clone;
        }

        public double MinValue
        {
            get { return _minVal; }
            set { _minVal = value; }
        }

        public double MaxValue
        {
            get { return _maxVal; }
            set { _maxVal = value; }
        }

        public double MaxLikelihood
        {
            get { return _maxLike; }
            set { _maxLike = value; }
        }
        public double UpperLimit
        {
            get { return _upperLmt; }
            // Assigning any value, even 0, marks the upper limit as set.
            set {
                _isUpperSet = true;
                _upperLmt = value; }
        }
        public double LowerLimit
        {
            get { return _lowLmt; }
            set
            {
                _isLowerSet = true;
                _lowLmt = value;
            }
        }
        public Boolean IsUpperLimitSet
        {
            get { return _isUpperSet; }
        }
        public Boolean IsLowerLimitSet
        {
            get { return _isLowerSet; }
        }

        public DistriType getDistriType()
        {
            return _type;
        }

        public string getDescription(int digNum)
        {
            // digNum is the number of decimals shown: with digNum 2, digVal is 100 and a minimum
            // of 1.23456 prints as Math.Round(123.456)/100 = 1.23; Math.Round rounds halves to
            // even, so 0.125 prints as 0.12.
            double digVal = Math.Pow(10, digNum);
            string info = "最小値=" + (Math.Round(_minVal * digVal)/digVal) + " 最大値=" + (Math.Round(_maxVal * digVal)/digVal) + " 最尤値=" + (Math.Round(_maxLike * digVal)/digVal);
            info += " 上限=";
            // An unset upper limit prints the maximum in its place, and below an unset lower limit
            // prints the minimum, instead of the stored fields.
            if (_isUpperSet)
            {
                info += (Math.Round(_upperLmt * digVal) / digVal);
            }
            else
            {
                info += (Math.Round(_maxVal * digVal) / digVal);
            }
            info += " 下限=";
            if (_isLowerSet)
            {
                info += (Math.Round(_lowLmt * digVal) / digVal);
            }
            else
            {
                info += (Math.Round(_minVal * digVal) / digVal);
            }
            return info;
        }

        /// <summary>
        /// Names other than maximum, minimum and most likely are ignored, so the limits can't be
        /// changed here.
        /// </summary>
        public void UpdateParam(DistriParamType paramName, double val)
        {
            if (DistriParamType.DistriParamMaxVal.Equals(paramName))
            {
                _maxVal = val;
            }
            else if (DistriParamType.DistriParamMinVal.Equals(paramName))
            {
                _minVal = val;
            }
            else if (DistriParamType.DistriParamMaxLike.Equals(paramName))
            {
                _maxLike = val;
            }
        }

        public double GetParam(DistriParamType paramName)
        {
            // Any other name, the limits included, returns 0.
            double retVal = 0;
            if (DistriParamType.DistriParamMaxVal.Equals(paramName))
            {
                retVal = _maxVal;
            }
            else if (DistriParamType.DistriParamMinVal.Equals(paramName))
            {
                retVal = _minVal;
            }
            else if (DistriParamType.DistriParamMaxLike.Equals(paramName))
            {
                retVal = _maxLike;
            }
            return retVal;
        }

        public List<CodeNameParam> GetParamList()
        {
            List<CodeNameParam> list = new List<CodeNameParam>();
            // Values use the current culture's ToString, which Double.Parse in SetParams reads
            // back as long as both run under the same culture.
            list.Add(new CodeNameParam(DistriParamType.DistriParamMaxVal.Name, _maxVal.ToString()));
            list.Add(new CodeNameParam(DistriParamType.DistriParamMinVal.Name, _minVal.ToString()));
            list.Add(new CodeNameParam(DistriParamType.DistriParamMaxLike.Name, _maxLike.ToString()));
            // Limits are written even when unset, so the flag entries that follow are what tell a
            // reader whether to use them.
            list.Add(new CodeNameParam(DistriParamType.DistriParamUpperLmt.Name, _upperLmt.ToString()));
            list.Add(new CodeNameParam(DistriParamType.DistriParamLowerLmt.Name, _lowLmt.ToString()));
            if(_isUpperSet){
            	list.Add(new CodeNameParam(DistriParamType.DistriParamIsUpperSet.Name, "1"));
            } else {
            	list.Add(new CodeNameParam(DistriParamType.DistriParamIsUpperSet.Name, "0"));
            }
            if(_isLowerSet){
            	list.Add(new CodeNameParam(DistriParamType.DistriParamIsLowerSet.Name, "1"));
            } else {
            	list.Add(new CodeNameParam(DistriParamType.DistriParamIsLowerSet.Name, "0"));
            }

            return list;

        }

        /// <summary>
        /// Entries are matched by name in any order, unknown names are skipped and a missing name
        /// leaves its field unchanged. Limit values go straight into the fields, so their flags
        /// come only from the flag entries, where any value other than "1" clears the flag. A value
        /// that doesn't parse makes Double.Parse throw FormatException after earlier entries are
        /// already applied.
        /// </summary>
        public void SetParams(List<CodeNameParam> paramlist)
        {
            for (int i = 0; i < paramlist.Count; i++)
            {
                if (paramlist[i].Name.Equals(DistriParamType.DistriParamMaxVal.Name))
                {
                    _maxVal = Double.Parse(paramlist[i].Value);
                }
                else if (paramlist[i].Name.Equals(DistriParamType.DistriParamMinVal.Name))
                {
                    _minVal = Double.Parse(paramlist[i].Value);
                }
                else if (paramlist[i].Name.Equals(DistriParamType.DistriParamMaxLike.Name))
                {
                    _maxLike = Double.Parse(paramlist[i].Value);
                }
                else if (paramlist[i].Name.Equals(DistriParamType.DistriParamLowerLmt.Name))
                {
                    _lowLmt = Double.Parse(paramlist[i].Value);
                }
                else if (paramlist[i].Name.Equals(DistriParamType.DistriParamUpperLmt.Name))
                {
                    _upperLmt = Double.Parse(paramlist[i].Value);
                }
                else if (paramlist[i].Name.Equals(DistriParamType.DistriParamIsLowerSet.Name))
                {
                	if(paramlist[i].Value.Equals("1")){
                		_isLowerSet = true;
                	} else {
                		_isLowerSet = false;
                	}
                }
                else if (paramlist[i].Name.Equals(DistriParamType.DistriParamIsUpperSet.Name))
                {
                	if(paramlist[i].Value.Equals("1")){
                		_isUpperSet = true;
                	} else {
                		_isUpperSet = false;
                	}
                }
            }
        }
    }

}
