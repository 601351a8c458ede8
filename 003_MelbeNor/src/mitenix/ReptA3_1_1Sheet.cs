/*
 * Binds the worksheet named "3-1 変動固定分析" in the given workbook and fixes the row and column
 * positions this report's layout uses, storing them in fields inherited from ReportWorksheet.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;

using SOLDEVIA.Dao;
using SOLDEVIA.Dto;
using SOLDEVIA.Util;

using MelbeNor.beans;
using MelbeNor.dao;

namespace MelbeNor.mitenix
{
    /// <summary>
    /// 帳票ファイルのシートイメージクラス
    /// </summary>
    /// <remarks>固変分析の帳票様式に特化したクラスです。汎用性はありません。</remarks>
    public class ReptA3_1_1Sheet : ReportWorksheet 
    {

        #region コンストラクタ

        /// <summary>
        /// The base constructor runs first with the same workbook and report info. Indexing
        /// Worksheets by a name the workbook lacks throws, so the template must contain that sheet.
        /// </summary>
        public ReptA3_1_1Sheet(Excel.Workbook wb, ReportInfo reportInfo) : base(wb, reportInfo)
        {
            //帳票シートの設定
            sht = wb.Worksheets["3-1 変動固定分析"];

            //帳票情報
            this.reptInfo = reportInfo;

            //行、列　初期位置設定
            startRow = 3; //データ開始行
            endRow = 30; //データ終了行
            startCol = 6;

            startRangeCol = startCol;

            unitInfoRow = 4;
            unitInfoCol = 3;

            pidRow = 4; //ｐ期日付行
            // The period header row is set to the same row as the date row, which is also the unit
            // info row, 4.
            peroidHeadRow = pidRow;

            //テンプレートで使用する行インデックス
            _rngStartRow = 3; //２項対立領域の開始位置定義
            _rngStartCol = 2; //２項対立領域の開始位置定義
            _tmplAnalysisCdCol = 1;
            _tmplVarFixCdCol = 2;
            _tmplDebitCreditCdCol = 5;

            //テーブル使用行位置
            _pjNameRow = 1;
            _pjNameCol = 3;

        }
        #endregion

        #region Publicメソッド
        /// <summary>
        /// シートを作成します
        /// </summary>
        /// <param name="analyCdList">部分原価計算単位コードリスト</param>
        /// <param name="plData">会計年度別データ</param>
        public override void CreateSheet( List<string> analyCdList, PeriodsData plData )
        {
        }
        #endregion


    }
}
