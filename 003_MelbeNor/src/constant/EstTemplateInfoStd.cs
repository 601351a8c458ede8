/*
 * Supplies fixed worksheet IDs and matching sheet-type strings for three groups of sheets: main
 * forecast sheets, valuation sheets and analysis-index sheets. Every public static getter first
 * obtains the one shared instance through GetInstance and then reads one of its arrays. Within
 * each group, the ID array and the type array are parallel, so index i of one pairs with index i
 * of the other. Callers can use the count methods to bound a loop and then fetch the ID and type
 * at each index.
 */
using System.Windows.Forms.DataVisualization;
using System.Windows.Forms.DataVisualization.Charting;

namespace MelbeNor.constant
{
    /// <summary>
    /// 作成帳票パターンと帳票項目のバインド情報
    /// </summary>
    public class EstTemplateInfoStd
    {

        /// <summary>
        /// The shared instance starts out null and is created on the first call to any public
        /// getter, through GetInstance.
        /// </summary>
        private static EstTemplateInfoStd _inst = null;

        #region メンバ
        #region シートID設定
        /// <summary>
        /// メインシートID
        /// </summary>
        string[] _shtIdsMain = {
            "6-1 予測BS",
            "6-2 予測PL",
            "6-3 予測CF",
            "6-4 予測FSサマリ",
            "6-5 個別計画input"};
        /// <summary>
        /// メインシート種類
        /// </summary>
        string[] _shtTypeMain = {
            "inputSheet",               //6-1 予測BS
            "inputSheet",               //6-2 予測PL
            "outputSheet",              //6-3 予測CF
            "outputSheet",              //6-4 予測FSサマリ
            "keyInputSheet",            //6-5 個別計画input
        };
        /// <summary>
        /// バリュエーションシートID
        /// </summary>
        string[] _shtIdsEst = {
            "7-1 価値評価",
            "7-2 評価関連パラメータinput"};
        /// <summary>
        /// バリュエーションシート種類
        /// </summary>
        string[] _shtTypeEst = {
            "outputSheet",                                               //7-1 価値評価
            beans.EstTemplateSheetInfo.SHT_TYPE_PARAM_INPUT ,            //7-2 評価関連パラメータinput
        };
        /// <summary>
        /// 分析指標シートID
        /// </summary>
        string[] _shtIdsAnalyIdx ={
            "8-1 分析指標（財務比率） ",
            "8-2 分析指標 (利益の質)"};
        /// <summary>
        /// 分析指標シート種類
        /// </summary>
        string[] _shtTypeAnalyIdx ={
            "outputSheet",        //8-1 分析
            "outputSheet",        //8-2
        };
        #endregion
        #endregion

        #region コンストラクタ
        /// <summary>
        /// The constructor is private, so GetInstance is the only place an instance is made and
        /// every getter reads the same arrays.
        /// </summary>
        private EstTemplateInfoStd()
        {
        }
        #endregion

        #region getterメソッド
        private static EstTemplateInfoStd GetInstance()
        {
            // The instance is created on the first call only; later calls reuse it, so the arrays
            // are built once.
            if (_inst == null) _inst = new EstTemplateInfoStd();

            return _inst;
        }

        /// <summary>
        /// メインシートのすべてのシートIDを返却
        /// </summary>
        /// <returns></returns>
        public static string[] GetMainSheetsId()
        {
            EstTemplateInfoStd inst = EstTemplateInfoStd.GetInstance();
            // This returns the instance's own array rather than a copy, so a caller writing into
            // it changes what every later call returns.
            return inst._shtIdsMain;
        }
        /// <summary>
        /// バリュエーションシートのすべてのシートIDを返却
        /// </summary>
        /// <returns></returns>
        public static string[] GetValueEstimateSheetsId()
        {
            EstTemplateInfoStd inst = EstTemplateInfoStd.GetInstance();
            return inst._shtIdsEst;
        }
        /// <summary>
        /// 分析指標のすべてのシートIDを返却
        /// </summary>
        /// <returns></returns>
        public static string[] GetAnalysisIndexSheetsId()
        {
            EstTemplateInfoStd inst = EstTemplateInfoStd.GetInstance();
            // The first ID ends with a space, and it is returned exactly as stored.
            return inst._shtIdsAnalyIdx;
        }

        /// <summary>
        /// メインシートのシートの件数を返却
        /// </summary>
        /// <returns></returns>
        public static int GetMainSheetsCount()
        {
            EstTemplateInfoStd inst = EstTemplateInfoStd.GetInstance();
            // The count comes from the ID array alone; it is also a valid bound for
            // GetMainSheetTypeAt because both main arrays hold five entries.
            return inst._shtIdsMain.Length;
        }

        /// <summary>
        /// インデックス番目のメインシートのシートIDを返却
        /// </summary>
        /// <returns></returns>
        public static string GetMainSheetIdAt(int i)
        {
            EstTemplateInfoStd inst = EstTemplateInfoStd.GetInstance();
            // The index must lie in 0 to GetMainSheetsCount() - 1; any other value throws
            // IndexOutOfRangeException. For example, index 2 gives "6-3 予測CF".
            return inst._shtIdsMain[i];
        }
        /// <summary>
        /// インデックス番目のメインシートのシート種類を返却
        /// </summary>
        /// <returns></returns>
        public static string GetMainSheetTypeAt(int i)
        {
            EstTemplateInfoStd inst = EstTemplateInfoStd.GetInstance();
            // The index matches GetMainSheetIdAt, so index 2 gives "outputSheet", which is the
            // type of "6-3 予測CF".
            return inst._shtTypeMain[i];
        }

        /// <summary>
        /// バリュエーションシートのシートの件数を返却
        /// </summary>
        /// <returns></returns>
        public static int GetEstimateSheetsCount()
        {
            EstTemplateInfoStd inst = EstTemplateInfoStd.GetInstance();
            // Both valuation arrays hold two entries, so this count also bounds
            // GetEstimateSheetTypeAt.
            return inst._shtIdsEst.Length;
        }
        /// <summary>
        /// インデックス番目のバリュエーションシートのシートIDを返却
        /// </summary>
        /// <returns></returns>
        public static string GetEstimateSheetIdAt(int i)
        {
            EstTemplateInfoStd inst = EstTemplateInfoStd.GetInstance();
            return inst._shtIdsEst[i];
        }
        /// <summary>
        /// インデックス番目のバリュエーションシートのシート種類を返却
        /// </summary>
        /// <returns></returns>
        public static string GetEstimateSheetTypeAt(int i)
        {
            EstTemplateInfoStd inst = EstTemplateInfoStd.GetInstance();
            // Index 1 returns the constant from beans.EstTemplateSheetInfo rather than a literal,
            // so its value is set in that class.
            return inst._shtTypeEst[i];
        }

        /// <summary>
        /// 分析指標のシートの件数を返却
        /// </summary>
        /// <returns></returns>
        public static int GetAnalysisIndexSheetsCount()
        {
            EstTemplateInfoStd inst = EstTemplateInfoStd.GetInstance();
            // Both analysis-index arrays hold two entries, so this count bounds the ID lookup and
            // the type lookup alike.
            return inst._shtIdsAnalyIdx.Length;
        }
        /// <summary>
        /// インデックス番目の分析指標のシートIDを返却
        /// </summary>
        /// <returns></returns>
        public static string GetAnalysisIndexSheetIdAt(int i)
        {
            EstTemplateInfoStd inst = EstTemplateInfoStd.GetInstance();
            return inst._shtIdsAnalyIdx[i];
        }
        /// <summary>
        /// インデックス番目の分析指標のシート種類を返却
        /// </summary>
        /// <returns></returns>
        public static string GetAnalysisIndexSheetTypeAt(int i)
        {
            EstTemplateInfoStd inst = EstTemplateInfoStd.GetInstance();
            // Every analysis-index entry is "outputSheet", so any valid index, 0 or 1, returns
            // that string.
            return inst._shtTypeAnalyIdx[i];
        }
        #endregion
    }
}
