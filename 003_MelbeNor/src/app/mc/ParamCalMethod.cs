/*
 * Holds five rates at indexes 0 to 4, each starting at 1, and a NeedToCal flag that starts false;
 * SetRateAt and GetrateAt throw IndexOutOfRangeException for any other index.
 */
using MelbeNor.constant;
using MelbeNor.beans.mc;

namespace MelbeNor.app.mc
{
    class ParamCalMethod
    {
        bool needToCal;
        double[] _rate = new double[5];

        public ParamCalMethod()
        {
            for (int i = 0; i < _rate.Length; i++)
            {
                _rate[i] = 1;
            }
        }

        public void SetRateAt(int idx, double rt)
        {
            _rate[idx] = rt;
        }

        public double GetrateAt(int idx)
        {
            return _rate[idx];
        }

        public bool NeedToCal
        {
            get { return needToCal; }
            set { needToCal = value; }
        }

    }
}
