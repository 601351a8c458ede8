/*
 * Carries the values an input form shows: text labels, plus current figures and lists for a rate,
 * its denominator and its numerator. Setters take strings and turn anything that fails to parse
 * into zero, so an entry the parser cannot read becomes zero instead of raising an error.
 * SetCurrRate, SetCurrRate2 and SetRateList store rates as percentages. SetValueList fills the
 * same rate list but leaves its numbers unscaled.
 */
using System;
using MelbeNor.estAction.cmnProc;

namespace MelbeNor.estAction.beans
{
    public class VoInpFrmParam
    {
        public string hint = "";
        public string Title = "";
        public string oprName = "";
        public string denoName = "";
        private double currRate = 0.0;
        /// <summary>
        /// Stays null until SetRateList or SetValueList runs, and GetRateList returns this array
        /// itself, so a caller's changes to it affect this object.
        /// </summary>
        private double[] rateList;

        private decimal currDeno = 0;
        private decimal[] denoList;

        public string numeName = "";
        private bool showNume = true;
        private decimal currNume = 0;
        private decimal[] numeList;

        public string unitStr;

        public void SetShowNumeFlag(bool b)
        {
            showNume = b;
        }

        public bool GetShowNumeFlag()
        {
            return showNume; 
        }

        public decimal GetCurrNume()
        {
            return currNume;
        }

        public void SetCurrNume(string r)
        {
            bool b = Decimal.TryParse(r, out currNume);
            if (!b)
            {
                currNume = 0;
            }
        }

        public decimal GetCurrDeno()
        {
            return currDeno;
        }

        public void SetCurrDeno(string r)
        {
            bool b = Decimal.TryParse(r, out currDeno);
            if (!b)
            {
                currDeno = 0;
            }
        }

        public double GetCurrRate()
        {
            return currRate;
        }

        public void SetCurrRate(string r)
        {
            bool b = Double.TryParse(r, out currRate);
            if (!b)
            {
                currRate = 0.0;
            }
            else
            {
                // Stored as a percentage, so "0.025" becomes 2.5.
                currRate = currRate * 100.0;
            }
        }

        /// <summary>
        /// Derives the rate as r1 divided by r2, in percent: r1 "3" and r2 "150" give 2.0.
        /// </summary>
        public void SetCurrRate2(string r1, string r2)
        {
            double c1 = 0.0;
            double c2 = 0.0;
            bool b = Double.TryParse(r1, out c1);
            if (!b)
            {
                c1 = 0.0;
            }
            b = Double.TryParse(r2, out c2);
            if (!b)
            {
                c2 = 0.0;
            }

            currRate = 0.0;
            // A zero or unparsable r2 leaves the rate at 0 instead of dividing by zero.
            if (c2 != 0.0)
            { 
                currRate = c1 / c2 * 100.0;
            }
        }

        public double[] GetRateList()
        {
            return rateList;
        }

        public void SetRateList(string[] rates)
        {
            rateList = SetParamListDouble(rates);

            for (int i = 0; i < rateList.Length; i++)
            {
                // Each entry is scaled the same way as in SetCurrRate, so "0.1" becomes 10.
                rateList[i] = rateList[i] * 100.0;
            }
        }

        public void SetValueList(string[] rates)
        {
            // Uses the same parsing as SetRateList but does not multiply by 100, so the values are
            // stored as given.
            rateList = SetParamListDouble(rates);
        }

        public decimal[] GetDenoList()
        {
            return denoList;
        }

        public void SetDenoList(string[] lst)
        {
            denoList = SetParamList(lst);
        }

        public decimal[] GetNumeList()
        {
            return numeList;
        }

        public void SetNumeList(string[] lst)
        {
            numeList = SetParamList(lst);
        }

        /// <summary>
        /// Converts each string, in order, to a decimal and uses 0 for any that fail to parse. The
        /// result has the same length as the input, and a null array throws at param.Length.
        /// </summary>
        private decimal[] SetParamList(string[] param)
        {
            int cnt = param.Length;

            decimal[] ret = new decimal[cnt];
            for (int i = 0; i < param.Length; i++)
            {
                decimal dt = 0;
                bool b = Decimal.TryParse(param[i], out dt);
                if (b)
                {
                    ret[i] = dt;
                }
                else
                {
                    ret[i] = 0;
                }
            }
            return ret;
        }

        /// <summary>
        /// Works like SetParamList, with the same zero fallback and length, but produces doubles.
        /// </summary>
        private double[] SetParamListDouble(string[] param)
        {
            int cnt = param.Length;

            double[] ret = new double[cnt];
            for (int i = 0; i < cnt; i++)
            {
                double dt = 0;
                bool b = Double.TryParse(param[i], out dt);
                if (b)
                {
                    ret[i] = dt;
                }
                else
                {
                    ret[i] = 0.0;
                }
            }
            return ret;
        }
    }
}
