/*
 * Builds an R runif command from the requested count and the parameter object's min and max,
 * evaluates it on the engine from RSys, and returns the numeric result as a double array.
 */
using System.Linq;
using RDotNet;
using MelbeNor.beans.mc;
using MelbeNor.env;

namespace MelbeNor.helper.mc
{
    /// <summary>
    /// 連続一様分布の乱数を生成するクラス
    /// </summary>
    public class UnifyGenerator : IfDataGenerator
    {
        #region メンバー
        /// <summary>連続一様分布のパラメータ設定クラス</summary>
        private ParamUnifyDistri _param;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="param">連続一様分布のパラメータ設定クラス</param>
        public UnifyGenerator(IfParamDistri param)
        {
            // The cast throws if param is any other IfParamDistri type, so this generator needs
            // uniform-distribution parameters.
            _param = (ParamUnifyDistri)param;
        }
        #endregion

        #region getValue
        /// <summary>
        /// Rによって、連続一様分布に従う乱数を生成するメソッド
        /// </summary>
        /// <param name="count">乱数の生数</param>
        public double[] getDataList(int count)
        {
            //Rの起動チェック
            var engine = RSys.getREngine();
            //Rの乱数生成
            var executeValue = "runif(" + count.ToString() + ", min=" + _param.MinValue.ToString() + ", max=" + _param.MaxValue.ToString() + ")";        
            //戻り値
            var rtnList = engine.EagerEvaluate(executeValue).AsNumeric().ToArray();
            // For example, count 3, min 0 and max 1 evaluates "runif(3, min=0, max=1)" and yields
            // three values in that range.
            return rtnList;
        }
        #endregion
    }

}
