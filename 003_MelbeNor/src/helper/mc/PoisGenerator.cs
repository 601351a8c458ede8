using System.Globalization;
using System.Linq;

using SOLDEVIA.Dao;
using SOLDEVIA.Dto;
using SOLDEVIA.Util;

using MelbeNor.beans.mc;
using MelbeNor.env;

using RDotNet;

namespace MelbeNor.helper.mc {
    /// <summary>
    /// ポアソン乱数生成クラス
    /// </summary>
    public class PoisGenerator : IfDataGenerator {
        /// <summary>
        /// パラメータ
        /// </summary>
        private ParamPoisDistri _param;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="param">ポアソン分布パラメータ</param>
        public PoisGenerator(IfParamDistri param) {
            _param = (ParamPoisDistri)param;
        }
        /// <summary>
        /// 乱数のリストを取得する
        /// </summary>
        /// <param name="count">リストの長さ</param>
        /// <returns>乱数のリスト</returns>
        public double[] getDataList(int count) {
            REngine rEngine = RSys.getREngine();
            // The R call is built as text from count and Lambda; ToString uses the invariant
            // culture, so lambda is always written with a decimal point as R expects.
            string cmd = "rpois(" + count.ToString(CultureInfo.InvariantCulture) + ", " + _param.Lambda().ToString(CultureInfo.InvariantCulture) + ")";
            // rpois yields integer counts; AsNumeric returns them as doubles to match the double[]
            // result.
            double[] result = rEngine.EagerEvaluate(cmd).AsNumeric().ToArray();
            return result;
        }
    }
}
