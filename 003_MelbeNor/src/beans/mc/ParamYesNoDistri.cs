/*
 * Describes a yes/no distribution by a single probability of yes, the only value any of its
 * accessors reads or writes.
 */
using System;
using System.Collections.Generic;
using MelbeNor.constant;

namespace MelbeNor.beans.mc
{
    public class ParamYesNoDistri : IfParamDistri
    {
        private double _probYes;
        private DistriType _type = DistriType.YES_NO;

        public ParamYesNoDistri(double probYes)
        {
            _probYes = probYes;
        }

        public double ProbYes
        {
            get { return _probYes; }
            set { _probYes = value; }
        }

        public IfParamDistri GetClone()
        {
            ParamYesNoDistri clone = new ParamYesNoDistri(_probYes);
            return clone;
        }

        public DistriType getDistriType()
        {
            return _type;
        }

        public string getDescription(int digNum)
        {
            double digVal = Math.Pow(10, digNum);
            // With digNum 2, a probability of 0.3456 gives Math.Round(34.56)/100 = 0.35.
            string info = "Yes確率=" + (Math.Round(_probYes * digVal) / digVal);
            return info;
        }

        public void UpdateParam(DistriParamType paramName, double val)
        {
            if (DistriParamType.DistriParamProbRate.Equals(paramName))
            {
                _probYes = val;
            }
        }

        /// <summary>
        /// Returns the probability whatever name is passed, unlike UpdateParam, which acts only on
        /// the probability name.
        /// </summary>
        public double GetParam(DistriParamType paramName)
        {
            return _probYes;
        }

        public List<CodeNameParam> GetParamList()
        {
            List<CodeNameParam> list = new List<CodeNameParam>();
            list.Add(new CodeNameParam(DistriParamType.DistriParamProbRate.Name, _probYes.ToString()));
            return list;
        }

        public void SetParams(List<CodeNameParam> paramlist)
        {
            // Reads the first entry's value without checking its name, matching the single entry
            // GetParamList writes; an empty list throws ArgumentOutOfRangeException and an
            // unparsable value FormatException.
            _probYes = Double.Parse(paramlist[0].Value);
        }

    }
}
