/*
 * Draws normally distributed samples by building an R rnorm call from the parameter object's mean
 * and standard deviation and evaluating it on the engine from env.RSys.getREngine(). It then keeps
 * only the samples inside the optional lower and upper limits. Rejected samples are not redrawn,
 * so the returned array can be shorter than the requested count, down to empty.
 */
using System;
using System.Linq;
using MelbeNor.constant;
using MelbeNor.beans.mc;
using System.Collections;
using System.Globalization;

using RDotNet;

namespace MelbeNor.helper.mc
{
    /// <summary>
    /// The constructor casts to ParamNormalDistri, so any other IfParamDistri type fails with
    /// InvalidCastException when the generator is built.
    /// </summary>
    public class NormGenenerator : IfDataGenerator
    {
        //Rで使用するパラメータオブジェクト
        private ParamNormalDistri _param;

        /// <summary>
        /// コンストラクタ
        /// Rで使用するパラメータオブジェクトを生成
        /// </summary>
        /// <param name="param">パラメータオブジェクト</param>
        public NormGenenerator(IfParamDistri param)
        {
            //パラメータオブジェクト生成
            _param = (ParamNormalDistri)param;
        }

        /// <summary>
        /// 「Rのrnorm」を使用して正規分布の乱数を生成する。
        /// </summary>
        /// <param name="count">データ数</param>
        /// <returns>データ配列</returns>
        public double[] getDataList(int count)
        {
            //Rオブジェクト取得
            REngine rengine = env.RSys.getREngine();

            //Rの評価結果を数値配列へ変換
            String script =
                    "rnorm(" + count + ", " +
                    "mean=" + Convert.ToString(_param.Avg, CultureInfo.InvariantCulture) + ", "   +
                    "sd="   + Convert.ToString(_param.Dev, CultureInfo.InvariantCulture) + ")";

            // Example: count 3, Avg 10, Dev 2.5 gives rnorm(3, mean=10, sd=2.5); the invariant
            // culture keeps a dot as the decimal separator, which R's parser needs.
            double[] randomNumberList
                 = rengine.EagerEvaluate(script).AsNumeric().ToArray();

            
            //下限値／上限値にあてはまらない値は生成しない
            ArrayList tmpList = new ArrayList();
            // Both limits are inclusive: with limits 0 and 20, a sample of exactly 20 is kept and
            // 20.1 is dropped; the upper test is skipped once the lower one has failed.
            for (int i=0; i<randomNumberList.Length; i++)
            {
                bool inRange = true;

                //下限値設定の判断
                if (_param.IsLowerLimitSet)
                {
                    //下限値が入っている場合は下限値判定
                    if (randomNumberList[i] < _param.LowerLimit)
                    {
                        inRange = false;
                    }
                }

                //上限値設定の判断
                if (_param.IsUpperLimitSet)
                {
                    //上限値が入っている場合は上限値判定
                    if (inRange)
                    {
                        if (randomNumberList[i] > _param.UpperLimit)
                        {
                            inRange = false;
                        }
                    }
                }

                //下限値／上限値にあてはまった場合は返却用のリストに追加
                if (inRange)
                {
                    tmpList.Add(randomNumberList[i]);
                }
            }


            //返却用の配列にリストの値をコピーする
            double[] retData = new double[tmpList.Count];
            for (int i = 0; i < tmpList.Count; i++)
            {
                retData[i] = (double)tmpList[i];
            }

            return retData;
        }
    }
}
