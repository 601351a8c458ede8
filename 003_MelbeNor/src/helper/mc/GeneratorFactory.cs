/*
 * Chooses and builds the random-data generator for a distribution parameter object: the
 * parameter's distribution type is compared with six DistriType values in turn, and the first
 * match receives the same parameter object in its constructor.
 */
using System;
using MelbeNor.constant;
using MelbeNor.beans.mc;

using SOLDEVIA.Util;

namespace MelbeNor.helper.mc
{
    /// <summary>
    /// The private constructor leaves the static factory method as the only way to get a generator.
    /// </summary>
    public class GeneratorFactory
    {
        //コンストラクタ
        private GeneratorFactory()
        {
            //ここは特に実装処理なし。
        }

        /// <summary>
        /// データ生成オブジェクトを取得する。
        /// </summary>
        /// <param name="param">生成パタメータを格納しているオブジェクト</param>
        /// <returns>インスタンス</returns>
        public static IfDataGenerator getGeneratorInstance(IfParamDistri param)
        {
            //返却用のオブジェクト
            IfDataGenerator generator = null;

            //パラメータの種別で処理を分ける
            if (param.getDistriType().Equals(DistriType.NORMAL))
            {
                //正規分布の場合
                generator = new NormGenenerator(param);
            }
            else if (param.getDistriType().Equals(DistriType.UNIFY))
            {
                //一様分布の場合
                generator = new UnifyGenerator(param);
            }
            else if (param.getDistriType().Equals(DistriType.YES_NO))
            {
                //YES/NOの場合
                generator = new YesNoGenerator(param);
            }
            else if (param.getDistriType().Equals(DistriType.TRIANGLE))
            {
                //三角分布の場合
                generator = new TriangleGenerator(param);
            }
            else if (param.getDistriType().Equals(DistriType.POIS))
            {
                //ポアソン分布の場合
                generator = new PoisGenerator(param);
            }
            else if (param.getDistriType().Equals(DistriType.EXP))
            {
                //指数分布の場合
                generator = new ExpGenerator(param);
            }

            // Stays null when the type matches none of the six values, so callers get null rather
            // than an exception; a null param throws on the first getDistriType call.
            return generator;
        }
    }
}
