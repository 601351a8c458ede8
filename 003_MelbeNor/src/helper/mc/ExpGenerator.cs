/*
 * Draws count samples from an exponential distribution by building an R rexp call from the
 * configured rate and evaluating it through the shared R engine.
 */
using System.Linq;
using RDotNet;
using MelbeNor.beans.mc;
using MelbeNor.env;

namespace MelbeNor.helper.mc
{
    class ExpGenerator : IfDataGenerator
    {
        ParamExpDistri _param = null;

        public ExpGenerator(IfParamDistri param)
        {
            // The cast means any IfParamDistri that is not a ParamExpDistri throws
            // InvalidCastException here.
            _param = (ParamExpDistri) param;
        }

        public double[] getDataList(int count)
        {
            REngine rDll = RSys.getREngine();
            string cmdTxt = "rexp(" + count + ", " + _param.Rate() + ")";

            double[] ret = rDll.EagerEvaluate(cmdTxt).AsNumeric().ToArray();

            return ret;
        }
    }
}
