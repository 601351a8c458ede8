/*
 * Declares a generator that returns a requested count of double values as an array.
 */
namespace MelbeNor.helper.mc {
    public interface IfDataGenerator {

        /// <summary>
        /// 規定個数のデータを取得する。
        /// サンプリング対象：固定長・循環リスト
        /// </summary>
        double[] getDataList(int count);


    }

}
