/*
 * Shows the parameter-entry form for a balance-sheet item in the Excel workbook, or puts the
 * item's parameter row back. Each public method takes a mode string. With "0" it calls CmnUtils to
 * restore the parameter-selection row and, if a control name is given, to re-enable that control.
 * With "1" it fills a VoInpFrmParam with current values, lists read from the PL and BS sheets, and
 * a rate list from the A6 parameter set, then passes it to CmnUtils to show the form. Any other
 * mode does nothing and returns true. The Excel wrapper and parameter set are kept from
 * construction and used by every call, and each call makes its own CmnUtils.
 */
using System;
using MelbeNor.beans;
using MelbeNor.estAction.beans;
using MelbeNor.constant;
using Microsoft.Office.Interop.Excel;

namespace MelbeNor.estAction.cmnProc
{
    public class BsCmnProc
    {
        /// <summary>
        /// Excel wrapper the methods use to get worksheets by their SheetConst names; it is set
        /// once, in the constructor.
        /// </summary>
        private ExcelApp _xlsApp;
        /// <summary>
        /// Handed to each CmnUtils the methods create; the rate lists shown on the forms are read
        /// through it by parameter row.
        /// </summary>
        private A6ParamSet _a6ParamSet;

        /// <summary>
        /// Keeps both references as given, with no null check, so a null only fails once a method
        /// uses it.
        /// </summary>
        public BsCmnProc(ExcelApp xlsApp
            , A6ParamSet a6ParamSet)
        {
            _xlsApp = xlsApp;
            _a6ParamSet = a6ParamSet;
        }

        #region　売上比率（運転資本）
        /// <summary>
        /// 売上比率（運転資本）（項目費用）の入力表示と値の設定
        /// </summary>
        /// <param name="cmdNo">処理モード（"0":戻す、"1":入力表示）</param>
        /// <param name="paramSelShtNo">パラメータ選択シート行番号</param>
        /// <param name="itemName">項目名（提案～取引先）</param>
        /// <param name="bsShtRow">BSシート行番号</param>
        /// <param name="chkBoxName">チェックボックス名</param>
        /// <param name="wrkCaptItemNo">運転資本配列行番号（商品～取引先）</param>
        public bool InputBySalseRateUsingWorkCaptial(string cmdNo, int paramSelShtNo
            , string itemName, int bsShtRow, string chkBoxName, int wrkCaptItemNo)
        {
            // Stays true in mode "0" and for any unknown mode, so only InputByRateForm can make
            // this method return false.
            bool result = true;
            CmnUtils util = new CmnUtils(_xlsApp, _a6ParamSet, false);
            // Equals is called on cmdNo itself, so a null mode throws instead of falling through
            // to the default result.
            if (cmdNo.Equals("0"))
            {
                //"0":戻す
                util.RevoveryParamInputRow(paramSelShtNo, "");
                //入力画面からの呼出しの場合
                if (chkBoxName.Trim().Length > 0)
                {
                    // パラメータ選択部を有効化する
                    util.EnableParam(chkBoxName);
                }
            }
            else if (cmdNo.Equals("1"))
            {
                //"1":入力表示
                VoInpFrmParam voInpFrmParam = new VoInpFrmParam();

                //共通設定
                voInpFrmParam.denoName = "売上高";
                voInpFrmParam.hint = "黄色の欄に比率を入力してください。";
                voInpFrmParam.numeName = itemName;
                voInpFrmParam.oprName = "(売上高比率設定)";

                //運転資本分析シートの売上高を取得
                Worksheet xlsWk = _xlsApp.GetSheet(SheetConst.SHEET_WRK_CAPT_ANALY);
                // The denominator is the sales amount from the working-capital analysis sheet, and
                // the numerator is the item picked by wrkCaptItemNo.
                JudgedWorkCaptial jWorkCaptial = new JudgedWorkCaptial(xlsWk);
                double salesAmt = jWorkCaptial.GetItem(JudgedWorkCaptial.ITEM_NAME_AMOUNT_OF_SALES);
                //該当の運転資本項目の値を取得
                double workItem = jWorkCaptial.GetItem(wrkCaptItemNo);
                // Both doubles go to the form through ToString, so their text follows the current
                // culture's number format.
                voInpFrmParam.SetCurrDeno(salesAmt.ToString());
                voInpFrmParam.SetCurrNume(workItem.ToString());

                // The numerator goes first and the denominator second, the same order
                // InputBySalseRate and InputByCostRate use.
                voInpFrmParam.SetCurrRate2(workItem.ToString()
                    , salesAmt.ToString());

                //分母のリストを設定
                string[] deno;
                Worksheet plSheet = _xlsApp.GetSheet(SheetConst.SHEET_PL);
                // The first argument is a sheet row: row 6 of the PL sheet feeds the sales
                // denominator list, while InputByCostRate reads row 7.
                deno = CmnUtils.GetSheetValues(plSheet, 6, 6, 5);
                voInpFrmParam.SetDenoList(deno);

                //分子のリストを設定
                string[] nume;
                Worksheet m11Sheet = _xlsApp.GetSheet(SheetConst.SHEET_BS);
                // The numerator list comes from the caller's BS row, read with 9 and 5 where the
                // PL call uses 6 and 5.
                nume = CmnUtils.GetSheetValues(m11Sheet, bsShtRow, 9, 5);
                voInpFrmParam.SetNumeList(nume);



                //率のリストを設定（権限IDの人数文）
                string[] rate;
                // The rate list is keyed by the same parameter-selection row that mode "0"
                // restores.
                rate = util.GetA6ParamString(paramSelShtNo);
                voInpFrmParam.SetRateList(rate);

                voInpFrmParam.Title = itemName;
                voInpFrmParam.unitStr = "%";

                // The form gets the same row and control name, and whatever it returns becomes
                // this method's result.
                result = util.InputByRateForm(paramSelShtNo, voInpFrmParam, chkBoxName);
            }

            return result;
        }
        #endregion

        #region　売上比率
        /// <summary>
        /// 売上比率（項目費用）の入力表示と値の設定
        /// </summary>
        /// <param name="cmdNo">処理モード（"0":戻す、"1":入力表示）</param>
        /// <param name="paramSelShtNo">パラメータ選択シート行番号</param>
        /// <param name="itemName">項目名（提案～取引先）</param>
        /// <param name="simSht1PRow">SIM-1Pシート行番号</param>
        /// <param name="bsShtRow">BSシート行番号</param>
        /// <param name="chkBoxName">チェックボックス名</param>
        public bool InputBySalseRate(string cmdNo, int paramSelShtNo
            , string itemName, int simSht1PRow, int bsShtRow, string chkBoxName)
        {
            // Same flow as the working-capital variant; only the source of the current values
            // differs.
            bool result = true;
            CmnUtils util = new CmnUtils(_xlsApp, _a6ParamSet, false);
            if (cmdNo.Equals("0"))
            {
                //"0":戻す
                util.RevoveryParamInputRow(paramSelShtNo, "");
                //入力画面からの呼出しの場合
                if (chkBoxName.Trim().Length > 0)
                {
                    // パラメータ選択部を有効化する
                    util.EnableParam(chkBoxName);
                }
            }
            else if (cmdNo.Equals("1"))
            {
                //"1":入力表示
                VoInpFrmParam voInpFrmParam = new VoInpFrmParam();

                //共通設定
                voInpFrmParam.denoName = "売上高";
                voInpFrmParam.hint = "黄色の欄に比率を入力してください。";
                voInpFrmParam.numeName = itemName;
                voInpFrmParam.oprName = "(売上高比率設定)";

                //SIM-1Pシートの売上高を取得
                Worksheet xlsWk = _xlsApp.GetSheet(SheetConst.SHEET_SIM_1P);
                // The current values are read straight from SIM-1P: cell (4,10) as the sales
                // denominator and column 8 of simSht1PRow as the numerator. Both cells must hold a
                // value, because ToString is called on Value directly.
                voInpFrmParam.SetCurrDeno(xlsWk.Cells[4, 10].Value.ToString());
                voInpFrmParam.SetCurrNume(xlsWk.Cells[simSht1PRow, 8].Value.ToString());
                voInpFrmParam.SetCurrRate2(xlsWk.Cells[simSht1PRow, 8].Value.ToString()
                                , xlsWk.Cells[4, 10].Value.ToString());

                //分母のリストを設定
                string[] deno;
                Worksheet plSheet = _xlsApp.GetSheet(SheetConst.SHEET_PL);
                deno = CmnUtils.GetSheetValues(plSheet, 6, 6, 5);
                voInpFrmParam.SetDenoList(deno);

                //分子のリストを設定
                string[] nume;
                Worksheet m11Sheet = _xlsApp.GetSheet(SheetConst.SHEET_BS);
                // bsShtRow is used only here, to pick the BS row for the numerator list, while
                // simSht1PRow feeds only the current values.
                nume = CmnUtils.GetSheetValues(m11Sheet, bsShtRow, 9, 5);
                voInpFrmParam.SetNumeList(nume);



                //率のリストを設定（権限IDの人数文）
                string[] rate;
                rate = util.GetA6ParamString(paramSelShtNo);
                voInpFrmParam.SetRateList(rate);

                voInpFrmParam.Title = itemName;
                voInpFrmParam.unitStr = "%";

                // Same hand-off as the other rate methods: the form's return value becomes the
                // result.
                result = util.InputByRateForm(paramSelShtNo, voInpFrmParam, chkBoxName);
            }

            return result;
        }
        #endregion
        #region 売上原価比率
        /// <summary>
        /// 売上原価比率の入力表示と値の設定
        /// </summary>
        /// <param name="cmdNo">処理モード（"0":戻す、"1":入力表示）</param>
        /// <param name="paramSelShtRowNo">パラメータ選択シート行番号</param>
        /// <param name="itemName">項目名（取引先～材料）</param>
        /// <param name="sheet12RowNo">Sheet12行番号（取引先～材料）</param>
        /// <param name="cmbName">コンボボックス名</param>	
        /// <param name="wrkCaptItemNo">運転資本配列行番号</param>
        public bool InputByCostRate(string cmdNo, int paramSelShtRowNo
            , string itemName, int sheet12RowNo, string cmbName, int wrkCaptItemNo)
        {
            // Same flow as the sales-ratio methods, but the denominator is cost of sales, for both
            // the current value and the list.
            bool result = true;
            CmnUtils util = new CmnUtils(_xlsApp, _a6ParamSet, false);
            if (cmdNo.Equals("0"))
            {
                //"0":戻す
                util.RevoveryParamInputRow(paramSelShtRowNo, "");
                //入力画面からの呼出しの場合
                if (cmbName.Trim().Length > 0)
                {
                    // パラメータ選択部を有効化する
                    util.EnableParam(cmbName);
                }
            }
            else if (cmdNo.Equals("1"))
            {
                //"1":入力表示
                VoInpFrmParam voInpFrmParam = new VoInpFrmParam();

                //共通設定
                voInpFrmParam.denoName = "売上原価";
                voInpFrmParam.hint = "黄色の欄に比率を入力してください。";
                voInpFrmParam.numeName = itemName;
                voInpFrmParam.oprName = "(売上原価比率設定)";

                //WRKCPTL_ANALYシートの売上原価を取得
                Worksheet xlsWk = _xlsApp.GetSheet(SheetConst.SHEET_WRK_CAPT_ANALY);
                JudgedWorkCaptial jWorkCaptial = new JudgedWorkCaptial(xlsWk);
                // Despite its name, salesAmt holds the cost-of-sales figure read through
                // ITEM_NAME_COST_OF_SALES.
                double salesAmt = jWorkCaptial.GetItem(JudgedWorkCaptial.ITEM_NAME_COST_OF_SALES);
                //該当の運転資本項目の値を取得
                double workItem = jWorkCaptial.GetItem(wrkCaptItemNo);
                voInpFrmParam.SetCurrDeno(salesAmt.ToString());
                voInpFrmParam.SetCurrNume(workItem.ToString());

                voInpFrmParam.SetCurrRate2(workItem.ToString()
                    , salesAmt.ToString());

                //分母のリストを設定
                string[] deno;
                Worksheet plSheet = _xlsApp.GetSheet(SheetConst.SHEET_PL);
                // PL row 7 supplies the cost-of-sales denominator list, one row below the sales
                // row that the other rate methods use.
                deno = CmnUtils.GetSheetValues(plSheet, 7, 6, 5);
                voInpFrmParam.SetDenoList(deno);

                //分子のリストを設定
                string[] nume;
                Worksheet m11Sheet = _xlsApp.GetSheet(SheetConst.SHEET_BS);
                // sheet12RowNo is used as a row of the BS sheet, just as bsShtRow is in the other
                // methods.
                nume = CmnUtils.GetSheetValues(m11Sheet, sheet12RowNo, 9, 5);
                voInpFrmParam.SetNumeList(nume);



                //率のリストを設定（権限IDの人数文）
                string[] rate;
                rate = util.GetA6ParamString(paramSelShtRowNo);
                voInpFrmParam.SetRateList(rate);

                voInpFrmParam.Title = itemName;
                voInpFrmParam.unitStr = "%";

                // cmbName is used both to re-enable the control in mode "0" and as the control
                // argument here.
                result = util.InputByRateForm(paramSelShtRowNo, voInpFrmParam, cmbName);
            }

            return result;
        }
        #endregion
        #region 金額
        /// <summary>
        /// 金額の入力表示と値の設定
        /// </summary>
        /// <param name="cmdNo">処理モード（"0":戻す、"1":入力表示）</param>
        /// <param name="sheet10RowNo">Sheet10行番号（取引先～材料）</param>
        /// <param name="itemName">項目名（人件費等）</param>
        /// <param name="sheet9RowNo">Sheet9行番号（取引先～材料）</param>
        /// <param name="cmbName">コンボボックス名</param>
        public bool InputByValue(string cmdNo, int sheet10RowNo
            , string itemName, int sheet9RowNo, string cmbName)
        {
            // sheet10RowNo acts as the parameter-selection row: it is restored in mode "0", keys
            // the rate list and goes to the form.
            bool result = true;
            CmnUtils util = new CmnUtils(_xlsApp, _a6ParamSet, false);
            if (cmdNo.Equals("0"))
            {
                //"0":戻す
                util.RevoveryParamInputRow(sheet10RowNo, "");
                //入力画面からの呼出しの場合
                if (cmbName.Trim().Length > 0)
                {
                    // パラメータ選択部を有効化する
                    util.EnableParam(cmbName);
                }
            }
            else if (cmdNo.Equals("1"))
            {
                //"1":入力表示
                VoInpFrmParam voInpFrmParam = new VoInpFrmParam();

                //共通設定
                voInpFrmParam.hint = "黄色の欄に金額を入力してください。";
                voInpFrmParam.numeName = itemName;
                voInpFrmParam.oprName = "(金額入力)";

                Worksheet sim1PSheet = _xlsApp.GetSheet(SheetConst.SHEET_SIM_1P);
                // The current value is SIM-1P column 8 of sheet9RowNo divided by 100; for example,
                // a cell of 2500 gives "25".
                voInpFrmParam.SetCurrRate((sim1PSheet.Cells[sheet9RowNo, 8].Value / 100).ToString());

                //率のリストを設定
                string[] rate;
                rate = util.GetA6ParamString(sheet10RowNo);
                for (int i = 0; i < rate.Length; i++)
                {
                    // Each parameter is converted with CDbl and divided by 100 in place, so "1500"
                    // becomes "15", on the same scale as the current value.
                    rate[i] = (ConvertUtils.CDbl(rate[i]) / 100d).ToString();
                }
                voInpFrmParam.SetRateList(rate);

                voInpFrmParam.Title = itemName;

                // InputByValueForm is used instead of InputByRateForm, and its return value
                // becomes the result.
                result = util.InputByValueForm(sheet10RowNo, voInpFrmParam, cmbName);
            }

            return result;
        }
        #endregion
    }
}
