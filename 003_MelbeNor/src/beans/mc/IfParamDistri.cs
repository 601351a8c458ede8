using System.Collections.Generic;
using MelbeNor.constant;

namespace MelbeNor.beans.mc {
    /// <summary>
    /// 確率分布インタフェース
    /// </summary>
    public interface IfParamDistri {

        /**
        * <summary>
        * 対応している分布型種別を取得(対応している場合のみ)
        * </summary>
        */
        DistriType getDistriType();

        /**
         *<summary>
         * 説明文字列取得
         * 検証結果出力する際の追加情報。
         * 指定された精度で出力する
         *</summary>
         *<param name="digNum">有効桁数(√とかを除く)</param>
         */
        string getDescription(int digNum);

        /**
        *<summary>
        * パラメータを取得する
        *</summary>
        */
        List<CodeNameParam> GetParamList();

        /**
        *<summary>
        * パラメータを取り込む
        *</summary>
        */
        void SetParams(List<CodeNameParam> paramlist);

        /**
        *<summary>
        * インスタンスのクローンを作成する
        *</summary>
        */
        IfParamDistri GetClone();

        /**
        *<summary>
        * パラメータを更新する
        *</summary>
        */
        void UpdateParam(DistriParamType paramName, double val);

        /**
        *<summary>
        * パラメータの値を取得する
        *</summary>
        */
        double GetParam(DistriParamType paramName);

    }
}
