/*
 * Builds an R rbinom command with a size of 1 and the parameter's ProbYes, evaluates it in the
 * engine from RSys, and returns count draws, each 0 or 1, as doubles.
 */
using System.Linq;
using RDotNet;
using MelbeNor.beans.mc;
using MelbeNor.env;

namespace MelbeNor.helper.mc
{
    class YesNoGenerator : IfDataGenerator
    {
        private ParamYesNoDistri _param;

        public YesNoGenerator(IfParamDistri param)
        {
            // Passing any parameter type other than ParamYesNoDistri makes this cast throw
            // InvalidCastException.
            _param = (ParamYesNoDistri)param;
        }

        public double[] getDataList(int count)
        {
            REngine eng = RSys.getREngine();
            string command = "" + "rbinom(" + count + ", 1, prob=" + _param.ProbYes + ")";
            double[] ret = eng.EagerEvaluate(command).AsNumeric().ToArray();
            return ret;
        }
    }
}
