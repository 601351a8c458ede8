/*
 * Generates triangular-distribution samples by inverse transform. R's runif supplies uniform
 * values, and each value u is mapped with the triangular inverse CDF over minimum a, mode c and
 * maximum b. The R engine from RSys must be usable before getDataList is called.
 */
using System.Collections;
using System.Linq;
using RDotNet;
using MelbeNor.beans.mc;
using MelbeNor.env;

namespace MelbeNor.helper.mc
{
    /// <summary>
    /// 三角分布に従ったデータを作成するクラスです。
    /// 基本的に、MonteCarloダイアログ内から利用されます。
    /// </summary>
    class TriangleGenerator : IfDataGenerator
    {
        ParamTriangleDistri _param;
        public TriangleGenerator(IfParamDistri param)
        {
            // Throws InvalidCastException unless the parameter is a ParamTriangleDistri.
            _param = (ParamTriangleDistri)param;
        }
        public double[] getDataList(int count)
        {
            REngine rEngine = RSys.getREngine();
            string cmd = "runif(" + count.ToString() + ", min=0, max=1)";
            double[] result = rEngine.EagerEvaluate(cmd).AsNumeric().ToArray(); ;
            // The CDF value at the mode, (c-a)/(b-a). With a=0, c=2, b=10 it is 0.2.
            double likeCut = (_param.MaxLikelihood - _param.MinValue) / (_param.MaxValue - _param.MinValue);
            ArrayList retList = new ArrayList();
            for (int i = 0; i < result.Length; i++)
            {
                // Values below the cut fall on the rising side: u=0.1 gives 0+sqrt(0.1*10*2) ≈
                // 1.414.
                if (result[i] < likeCut)
                {
                    double val = _param.MinValue + System.Math.Sqrt(result[i] * (_param.MaxValue - _param.MinValue) * (_param.MaxLikelihood - _param.MinValue));
                    retList.Add(val);
                }
                else
                {
                    // On the falling side, both (u-1) and (c-b) are at most zero, so the product
                    // is not negative: u=0.6 gives 10-sqrt(-0.4*10*-8) ≈ 4.343.
                    double val = _param.MaxValue - System.Math.Sqrt((result[i] - 1) * (_param.MaxValue - _param.MinValue) * (_param.MaxLikelihood - _param.MaxValue));
                    retList.Add(val);
                }
            }
            double[] ret = (double[])retList.ToArray(typeof(double));
            return ret;
        }
    }
}
