/*
 * Reads eight amounts from the working-capital judgement worksheet once, in the constructor, and
 * exposes them read-only, through one property each or through GetItem with a code from 1 to 8.
 * The constructor pulls columns 1 to 10 of the used rows in one Value2 call. It finds the first
 * row whose column 2 reads "Ⅲ.調整後運転資本" after trimming, and parses column 10 at fixed row offsets
 * below it. If that heading is absent, every amount stays at its default of 0.
 */
using System;
using Microsoft.Office.Interop.Excel;

namespace MelbeNor.beans
{
    /// <summary>
    /// 運転資本作成判定シート画面情報保持Bean
    /// </summary>
    class JudgedWorkCaptial
    {
        // 項目名
        public static int ITEM_NAME_ACCOUNTS_RECEIVABLE = 1;
        public static int ITEM_NAME_INVENTORY = 2;
        public static int ITEM_NAME_OTHER_CURRENCY_ASSETS = 3;

        /// <summary>
        /// Codes 4 to 6 cover the liability side, read from the rows right after the three asset
        /// rows.
        /// </summary>
        public static int ITEM_NAME_TRADE_PAYABLES = 4;
        public static int ITEM_NAME_ACCRUED_LIABILITY = 5;
        public static int ITEM_NAME_OTHER_LIABILITIES = 6;

        /// <summary>
        /// Codes 7 and 8 come from two adjacent rows further down, past a gap of six rows after
        /// other liabilities.
        /// </summary>
        public static int ITEM_NAME_AMOUNT_OF_SALES = 7;
        public static int ITEM_NAME_COST_OF_SALES = 8;

        /// <summary>
        ///  売掛金
        /// </summary>
        private double _accountsReceivable;

        /// <summary>
        ///  在庫
        /// </summary>
        private double _Inventory;

        /// <summary>
        ///  その他流動資産
        /// </summary>
        private double _otherCurrentAssets;

        /// <summary>
        ///  買掛金
        /// </summary>
        private double _tradePayables;

        /// <summary>
        ///  未払い
        /// </summary>
        private double _accruedLliability;

        /// <summary>
        ///  その他流動負債
        /// </summary>
        private double _otherLiabilities;

        /// <summary>
        /// SalesReserts欄
        /// 売上高	
        /// </summary>
        private double _amountOfSales;

        /// <summary>
        /// 売上原価
        /// </summary>
        private double _costOfSales;

        /// <summary>
        /// 各項目のアクセサ
        /// </summary>
        /// <param name="itemName">項目名</param>
        /// <returns>与えた項目名に対応する金額</returns>
        public double GetItem(int itemName)
        {
            double ret = 0;
            // The cases use the literals 1 to 8 rather than the ITEM_NAME_ fields, so those fields
            // must keep these values; any other code, such as 0 or 9, returns 0, which can't be
            // told apart from a real zero amount.
            switch (itemName)
            {
                case 1:
                    ret = this._accountsReceivable;
                    break;
                case 2:
                    ret = this._Inventory;
                    break;
                case 3:
                    ret = this._otherCurrentAssets;
                    break;
                case 4:
                    ret = this._tradePayables;
                    break;
                case 5:
                    ret = this._accruedLliability;
                    break;
                case 6:
                    ret = this._otherLiabilities;
                    break;
                case 7:
                    ret = this._amountOfSales;
                    break;
                case 8:
                    ret = this._costOfSales;
                    break;
                default:
                    ret = 0d;
                    break;
            }
            return ret;
        }


        /// <summary>
        ///  売掛金
        /// </summary>
        public double AccountsReceivable
        {
            get { return _accountsReceivable; }
        }

        /// <summary>
        ///  在庫
        /// </summary>
        public double Inventory
        {
            get { return _Inventory; }
        }

        /// <summary>
        ///  その他流動資産
        /// </summary>
        public double OtherCurrentAssets
        {
            get { return _otherCurrentAssets; }
        }


        /// <summary>
        ///  買掛金
        /// </summary>
        public double TradePayables
        {
            get { return _tradePayables; }
        }

        /// <summary>
        ///  未払い
        /// </summary>
        public double AccruedLliability
        {
            get { return _accruedLliability; }
        }

        /// <summary>
        ///  その他流動負債
        /// </summary>
        public double OtherLiabilities
        {
            get { return _otherLiabilities; }
        }


        /// <summary>
        /// SalesReserts欄
        /// 売上高	
        /// </summary>
        public double AmountOfSales
        {
            get { return _amountOfSales; }
        }

        /// <summary>
        /// 売上原価
        /// </summary>
        public double CostOfSales
        {
            get { return _costOfSales; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="a4_2Sht">運転資本作成判定シート</param>
        public JudgedWorkCaptial(Worksheet a4_2Sht)
        {
            int rowUsedCount = a4_2Sht.UsedRange.Rows.Count;
            // Value2 on a multi-cell range gives a 1-based object[,], and the range starts at cell
            // (1,1), so vals[i, 2] is sheet row i, column B; one bulk read avoids a COM call per
            // cell, and column 10 is the last fetched because the amounts sit there.
            object[,] vals = a4_2Sht.Range[a4_2Sht.Cells[1,1], a4_2Sht.Cells[rowUsedCount, 10]].Value2;

            // -1 marks not found; the loop condition ends the scan at the first match, so a later
            // row with the same heading is ignored.
            int startRow = -1;
            // 運転資本作成判定の数値（「Ⅲ.調整後運転資本」を起点として設定する）
            for (int i = 1; i <= rowUsedCount && startRow < 0; i++)
            {
                object val = vals[i, 2];
                // Null cells are skipped; other cells match only when their text, trimmed at both
                // ends, equals the heading exactly.
                if (val != null && val.ToString().Trim().Equals("Ⅲ.調整後運転資本"))
                {
                    startRow = i;
                }
            }

            // 更新データを作成する。
            if (startRow > 0)
            {
                // 「Ⅲ.調整後運転資本」の次の行が「売掛金」
                startRow++;
                // 列No.10の値を一括取得した配列から読み取る。
                double.TryParse(Convert.ToString(vals[startRow, 10]), out  _accountsReceivable);
                // Each amount sits one row below the last: with the heading on row 20, accounts
                // receivable is read from row 21, inventory 22, other current assets 23, trade
                // payables 24, accrued liabilities 25 and other liabilities 26.
                startRow++;
                double.TryParse(Convert.ToString(vals[startRow, 10]), out  _Inventory);
                startRow++;
                double.TryParse(Convert.ToString(vals[startRow, 10]), out  _otherCurrentAssets);
                startRow++;
                double.TryParse(Convert.ToString(vals[startRow, 10]), out  _tradePayables);
                startRow++;
                double.TryParse(Convert.ToString(vals[startRow, 10]), out  _accruedLliability);
                startRow++;
                double.TryParse(Convert.ToString(vals[startRow, 10]), out  _otherLiabilities);

                // Skips the six rows between other liabilities and sales: continuing the example,
                // sales is read from row 33 and cost of sales from row 34.
                startRow += 7;
                // An empty cell or unparsable text leaves 0.
                // Rows beyond the used range throw an index error.
                double.TryParse(Convert.ToString(vals[startRow, 10]), out _amountOfSales);
                startRow++;
                double.TryParse(Convert.ToString(vals[startRow, 10]), out  _costOfSales);
            }
        }
    }
}
