/*
 * Opens the parameter-entry dialogs for profit-and-loss items of a workbook-based plan simulation
 * and writes confirmed entries back into the parameter set. Every public method builds a new
 * CmnUtils from the shared ExcelApp and A6ParamSet. It reads the current-period figure from column
 * 10 of the SIM_1P sheet and five plan-year figures from the PL sheet, then hands them to a form.
 * The rate and value methods branch on a command string: "0" restores the parameter row and
 * re-enables the named control, while "1" (or, for depreciation, any other value) fills a
 * VoInpFrmParam and lets CmnUtils show the form. The four cost methods drive FrmCostValueInput or
 * FrmCostRateInput themselves, and only when OK was clicked do they store variable and fixed
 * parameters in fixed A6 rows and enable one check box.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;
using MelbeNor.beans;
using MelbeNor.estAction.beans;
using MelbeNor.constant;
using MelbeNor.estAction;
using MelbeNor.estAction.frm;

namespace MelbeNor.estAction.cmnProc
{
    /// <summary>
    /// Keeps no state beyond the two references given to the constructor, and every method reads
    /// the sheets again on each call, so results reflect the workbook at the time of the call.
    /// </summary>
    class PlCmnProc
    {
        /// <summary>
        /// Workbook wrapper used to fetch sheets by their SheetConst names; it is also passed into
        /// each CmnUtils created here.
        /// </summary>
        private ExcelApp _xlsApp;
        /// <summary>
        /// Parameter set handed to each CmnUtils; InputFixCostAmt also reads row 5 from it directly
        /// through GetParamByRowNo.
        /// </summary>
        private A6ParamSet _a6ParamSet;

        /// <summary>
        /// Stores both references without checking them, so a null argument only shows up as an
        /// exception when a method first uses it.
        /// </summary>
        public PlCmnProc(ExcelApp xlsApp,A6ParamSet a6ParamSet) {
            _xlsApp = xlsApp;
            _a6ParamSet = a6ParamSet;
        }


        /// <summary>
        /// 差額フォームの設定(売上高以外)
        /// </summary>
        /// <param name="cmdNo"></param>
        /// <param name="paramSelShtRowNo"></param>
        /// <param name="itemName"></param>
        /// <param name="simSht1PRowNo"></param>
        /// <param name="shtPlRowNo"></param>
        /// <param name="cmbName"></param>
        /// <returns></returns>
        public bool InputBySalseIncRate(string cmdNo, int paramSelShtRowNo, string itemName, int simSht1PRowNo, int shtPlRowNo,string cmbName)
        {
            // Starts as true, so the restore branch and an unrecognised command both report
            // success; only the form call can turn it false.
            bool retVal = true;

            CmnUtils cmnUtils = new CmnUtils(this._xlsApp, this._a6ParamSet, false);

            //元に戻す
            if (cmdNo.Equals("0")) {
                // Command "0" undoes an earlier entry by restoring the parameter row and
                // re-enabling the control named by cmbName. A blank name skips the enable step,
                // and a null cmdNo or cmbName would throw on Equals or Trim.
                cmnUtils.RevoveryParamInputRow(paramSelShtRowNo, "");
                if (cmbName.Trim().Length > 0) {
                    cmnUtils.EnableParam(cmbName);
                }

            } else if (cmdNo.Equals("1")) {
                // Command "1" builds the form model; any other command falls through and returns
                // true without touching the workbook.
                VoInpFrmParam voInpFrmParam = new VoInpFrmParam();

                // The denominator is sales and the numerator is the item itself, which the
                // operation label marks as a year-on-year setting.
                voInpFrmParam.denoName = "売上高";
                voInpFrmParam.hint = "黄色の欄に比率を入力してください。";
                voInpFrmParam.numeName = itemName;
                voInpFrmParam.oprName = "(対前年比設定)";

                Worksheet sheet1P = _xlsApp.GetSheet(SheetConst.SHEET_SIM_1P);
                Worksheet shtBS = _xlsApp.GetSheet(SheetConst.SHEET_NORMAL_EARNING);

                // Current denominator and numerator both take the same SIM_1P cell, the item's
                // current value in column 10; an empty cell gives a null Value and ToString then
                // fails.
                voInpFrmParam.SetCurrDeno(sheet1P.Cells[simSht1PRowNo, 10].Value.ToString());
                voInpFrmParam.SetCurrNume(sheet1P.Cells[simSht1PRowNo, 10].Value.ToString());
                // The current rate is passed as a difference and a base from row 96 of the
                // earnings sheet: column 5 holding 1000 and column 6 holding 1100 give the strings
                // "100" and "1000".
                voInpFrmParam.SetCurrRate2((shtBS.Cells[96, 6].Value - shtBS.Cells[96, 5].Value).ToString(), shtBS.Cells[96, 5].Value.ToString());

                Worksheet shtPl = _xlsApp.GetSheet(SheetConst.SHEET_PL);

                // Plan-year sales come from PL row 6, the row the cost methods below read cell by
                // cell from columns 6 to 10.
                string[] denolist = CmnUtils.GetSheetValues(shtPl, 6, 6, 5);
                voInpFrmParam.SetDenoList(denolist);

                // The item's own plan-year values come from the PL row chosen by the caller.
                string[] numelist = CmnUtils.GetSheetValues(shtPl, shtPlRowNo, 6, 5);
                voInpFrmParam.SetNumeList(numelist);

                voInpFrmParam.SetShowNumeFlag(false);

                Worksheet shtParamOrg = _xlsApp.GetSheet(SheetConst.SHEET_PARAM_ORG);

                // Default rates come from PARAM_ORG row 4, starting at column 5, and not from the
                // A6 parameter set as in the depreciation and general-rate methods.
                string[] rateList = CmnUtils.GetSheetValues(shtParamOrg, 4, 5, 5);
                voInpFrmParam.SetRateList(rateList);

                voInpFrmParam.Title = itemName;

                voInpFrmParam.unitStr = "%";

                // This is the only method that goes through InputByIncRateForm; its result becomes
                // the return value.
                retVal = cmnUtils.InputByIncRateForm(paramSelShtRowNo, voInpFrmParam, cmbName);
            }

            return retVal;
        }

        /// <summary>
        /// Sets depreciation as a ratio of tangible plus intangible fixed assets. Unlike the other
        /// command methods, every command other than "0" opens the form, so a value such as "2"
        /// still shows the dialog.
        /// </summary>
        public bool InputByDeprciationRate(string cmdNo, int sheet10RowNo, string itemName, int sheet9RowNo, int sheet13RowNo, string cmbName)
        {
            // True unless the form call reports otherwise.
            bool retVal = true;

            CmnUtils cmnUtils = new CmnUtils(this._xlsApp, this._a6ParamSet, false);


            //元に戻す
            if (cmdNo.Equals("0")) {
                // Same restore step as the other command methods: reset the row and, for a
                // non-blank name, re-enable the control.
                cmnUtils.RevoveryParamInputRow(sheet10RowNo, "");
                if (cmbName.Trim().Length > 0) {
                    cmnUtils.EnableParam(cmbName);
                }

            } else{
                VoInpFrmParam voInpFrmParam = new VoInpFrmParam();

                // Denominator label is the fixed-asset total; the numerator label is the caller's
                // item name.
                voInpFrmParam.denoName = "有形・無形固定資産";
                voInpFrmParam.hint = "黄色の欄に比率を入力してください。";
                voInpFrmParam.numeName = itemName;
                voInpFrmParam.oprName = "(償却比率設定)";

                Worksheet sheet1P = _xlsApp.GetSheet(SheetConst.SHEET_SIM_1P);

                // The current denominator sums SIM_1P rows 90 and 91 in column 8; for example 300
                // and 200 give 500.
                double temp = sheet1P.Cells[90, 8].Value + sheet1P.Cells[91, 8].Value;

                voInpFrmParam.SetCurrDeno(temp.ToString());
                // The current numerator is always SIM_1P row 20, column 10, whatever row numbers
                // the caller passes.
                voInpFrmParam.SetCurrNume(sheet1P.Cells[20, 10].Value.ToString());

                // The current rate is passed as that row 20 value over the asset sum computed
                // above.
                voInpFrmParam.SetCurrRate2(sheet1P.Cells[20, 10].Value.ToString(), temp.ToString());

                Worksheet sheetBS = this._xlsApp.GetSheet(SheetConst.SHEET_BS);
                // Plan-year asset figures come from BS rows 20 and 21, starting at column 9, and
                // are added below.
                string[] work1List = CmnUtils.GetSheetValues(sheetBS, 20, 9, 5);
                string[] work2List = CmnUtils.GetSheetValues(sheetBS, 21, 9, 5);

                string[] denolist = new string[5];
                for (int i = 0; i < 5; i++) {
                    // Each pair is converted with CDbl and summed element by element, so "120" and
                    // "80" become "200"; both lists need at least five entries.
                    denolist[i] = (ConvertUtils.CDbl(work1List[i]) + ConvertUtils.CDbl(work2List[i])).ToString();
                }

                voInpFrmParam.SetDenoList(denolist);

                Worksheet shtPl = this._xlsApp.GetSheet(SheetConst.SHEET_PL);

                string[] numelist = CmnUtils.GetSheetValues(shtPl, sheet13RowNo, 6, 5);
                voInpFrmParam.SetNumeList(numelist);

                // Default rates come from the A6 parameter row for sheet10RowNo rather than from
                // PARAM_ORG.
                string[] rateList = cmnUtils.GetA6ParamString(sheet10RowNo);
                voInpFrmParam.SetRateList(rateList);

                voInpFrmParam.Title = itemName;

                voInpFrmParam.unitStr = "%";

                // InputByRateForm receives the same row number the restore branch passes to
                // RevoveryParamInputRow, so entering and undoing work on one parameter row.
                retVal = cmnUtils.InputByRateForm(sheet10RowNo, voInpFrmParam, cmbName);
            }

            return retVal;
        }


        /// <summary>
        /// 差額フォームの設定(売上高のみ)
        /// </summary>
        /// <param name="cmdNo"></param>
        /// <param name="sheet7Row"></param>
        /// <param name="sheet10RowNo"></param>
        /// <param name="itemName"></param>
        /// <param name="sheet9RowNo"></param>
        /// <param name="sheet13RowNo"></param>
        /// <param name="cmbName"></param>
        /// <returns></returns>
        public bool InputBySalseRate(string cmdNo,int sheet7Row,int sheet10RowNo,string itemName,int sheet9RowNo,int sheet13RowNo,string cmbName)
        {
            // Ratio of an item to sales: the current denominator is SIM_1P row 4, column 10, the
            // same current-sales cell the cost methods use.
            bool retVal = true;

            CmnUtils cmnUtils = new CmnUtils(this._xlsApp, this._a6ParamSet, false);

            //元に戻す
            if (cmdNo.Equals("0"))
            {
                // Restore step: reset the row and, when a name is given, re-enable its control.
                cmnUtils.RevoveryParamInputRow(sheet10RowNo, "");
                if (cmbName.Trim().Length > 0)
                {
                    cmnUtils.EnableParam(cmbName);
                }
            }
            else if (cmdNo.Equals("1"))
            {
                // Built only for command "1"; other commands return true with no effect.
                VoInpFrmParam voInpFrmParam = new VoInpFrmParam();

                voInpFrmParam.denoName = "売上高";
                voInpFrmParam.hint = "黄色の欄に比率を入力してください。";
                voInpFrmParam.numeName = itemName;
                voInpFrmParam.oprName = "(売上高比率設定)";

                // The named control is enabled here and disabled again further down before the
                // form opens.
                if (cmbName.Trim().Length > 0) {
                    cmnUtils.EnableParam(cmbName);
                }

                Worksheet sheet1P = _xlsApp.GetSheet(SheetConst.SHEET_SIM_1P);

                // Current sales feed the denominator; the numerator is the item's current value on
                // SIM_1P at sheet9RowNo.
                voInpFrmParam.SetCurrDeno(sheet1P.Cells[4, 10].Value.ToString());
                voInpFrmParam.SetCurrNume(sheet1P.Cells[sheet9RowNo,10].Value.ToString ());
                // The current rate is passed as numerator over sales, e.g. 200 and 1000.
                voInpFrmParam.SetCurrRate2(sheet1P.Cells[sheet9RowNo, 10].Value.ToString(), sheet1P.Cells[4, 10].Value.ToString());

                Worksheet shtPl =_xlsApp.GetSheet(SheetConst.SHEET_PL);

                string[] denolist = CmnUtils.GetSheetValues(shtPl, 6, 6, 5);
                voInpFrmParam.SetDenoList(denolist);

                string[] numelist = CmnUtils.GetSheetValues(shtPl,sheet13RowNo, 6, 5);
                voInpFrmParam.SetNumeList(numelist);

                Worksheet shtParamOrg = _xlsApp.GetSheet(SheetConst.SHEET_PARAM_ORG);

                // Default rates come from PARAM_ORG at the caller's sheet7Row, from column 5; the
                // other two row numbers select the numerator sources.
                string[] rateList = CmnUtils.GetSheetValues(shtParamOrg, sheet7Row, 5, 5);
                voInpFrmParam.SetRateList(rateList);

                voInpFrmParam.Title = itemName;

                voInpFrmParam.unitStr = "%";

                // Because of this step, whenever a name is given the control is disabled when
                // InputByRateForm is called.
                if (cmbName.Trim().Length > 0) {
                    cmnUtils.DisableParam(cmbName);
                }

                // The form result for row sheet10RowNo becomes the return value.
                retVal = cmnUtils.InputByRateForm(sheet10RowNo, voInpFrmParam, cmbName);
            }

            return retVal;
        }

        /// <summary>
        /// Generic ratio entry: the caller describes numerator, denominator and title through
        /// GenRateInfo. Only the plan-year numerators (PL row sheet13RowNo) and the default rates
        /// (A6 row sheet10RowNo) come from fixed places.
        /// </summary>
        public bool InputByGenRate(string cmdNo, int sheet10RowNo, int sheet13RowNo, GenRateInfo genRateInfo,string cmbName ) {
            bool retVal = true;

            CmnUtils cmnUtils = new CmnUtils(this._xlsApp, this._a6ParamSet, false);

            //元に戻す
            if (cmdNo.Equals("0")) {
                // Restore step, as in the other command methods.
                cmnUtils.RevoveryParamInputRow(sheet10RowNo, "");
                if (cmbName.Trim().Length > 0) {
                    cmnUtils.EnableParam(cmbName);
                }

            } else if (cmdNo.Equals("1")) {
                VoInpFrmParam voInpFrmParam = new VoInpFrmParam();

                // Labels come from genRateInfo; the operation label wraps the numerator name, so a
                // name X shows as "(X率設定)".
                voInpFrmParam.denoName = genRateInfo.DenoName;
                voInpFrmParam.hint = "黄色の欄に比率を入力してください。";
                voInpFrmParam.numeName = genRateInfo.NumeName;
                voInpFrmParam.denoName = genRateInfo.DenoName;
                voInpFrmParam.oprName = "(" + genRateInfo.NumeName + "率設定)";

                voInpFrmParam.SetCurrDeno(genRateInfo.currentDeno);
                voInpFrmParam.SetCurrNume(genRateInfo.CurrentNume);
                // Unlike the other rate methods, the current rate is already computed by
                // GenRateInfo and passed as one value through SetCurrRate.
                voInpFrmParam.SetCurrRate(genRateInfo.GetCurrentRate().ToString());


                Worksheet denoSht = genRateInfo.DenoSht;
                string[] denolist=null;

                // With a denominator sheet, values are read from DenoRow starting at column 9.
                // Without one, the precomputed DenoList is used, so its length rather than five
                // sets the list size, and a null DenoList would throw.
                if (denoSht != null) {
                    denolist = CmnUtils.GetSheetValues(denoSht, genRateInfo.DenoRow, 9, 5);
                    voInpFrmParam.SetDenoList(denolist);

                } else {
                    // Each double is turned into a string because the form model takes string
                    // lists.
                    double[] denolistTemp = genRateInfo.DenoList;
                    denolist = new string[denolistTemp.Length];
                    for (int i = 0; i < denolistTemp.Length; i++) {
                        denolist[i] = denolistTemp[i].ToString();
                    }

                    voInpFrmParam.SetDenoList(denolist);
                }

                Worksheet shtPl = this._xlsApp.GetSheet(SheetConst.SHEET_PL);

                // Plan-year numerators from the PL row chosen by the caller.
                string[] numelist = CmnUtils.GetSheetValues(shtPl, sheet13RowNo, 6, 5);
                voInpFrmParam.SetNumeList(numelist);

                // Default rates from the A6 parameter row for sheet10RowNo.
                string[] rateList = cmnUtils.GetA6ParamString(sheet10RowNo);

                voInpFrmParam.SetRateList(rateList);

                voInpFrmParam.Title = genRateInfo.Title;

                voInpFrmParam.unitStr = "%";

                // Returns the form result for that row.
                retVal = cmnUtils.InputByRateForm(sheet10RowNo, voInpFrmParam,cmbName);
            }

            return retVal;
        }

        /// <summary>
        /// 金額入力
        /// </summary>
        /// <param name="cmdNo"></param>
        /// <param name="sheet10RowNo"></param>
        /// <param name="sheet13RowNo"></param>
        /// <param name="itemName"></param>
        /// <param name="sheet9RowNo"></param>
        /// <param name="cmbName"></param>
        /// <returns></returns>
        public bool InputByValue(string cmdNo, int sheet10RowNo, int sheet13RowNo, string itemName, int sheet9RowNo,string cmbName) {
            // Amount entry rather than rate entry: no denominator is set, and the form receives
            // the item's plan-year amounts directly.
            bool retVal = true;

            CmnUtils cmnUtils = new CmnUtils(this._xlsApp, this._a6ParamSet, false);

            //元に戻す
            if (cmdNo.Equals("0")) {
                // Restore step, as in the other command methods.
                cmnUtils.RevoveryParamInputRow(sheet10RowNo, "");
                if (cmbName.Trim().Length > 0) {
                    cmnUtils.EnableParam(cmbName);
                }

            } else if (cmdNo.Equals("1")) {
                // Only the hint, labels, current figure, value list and title are set for the
                // amount form.
                VoInpFrmParam voInpFrmParam = new VoInpFrmParam();

                voInpFrmParam.hint = "黄色の欄に金額を入力してください。";
                voInpFrmParam.numeName = itemName;
                voInpFrmParam.oprName = "(金額入力)";

                Worksheet sheet1P = _xlsApp.GetSheet(SheetConst.SHEET_SIM_1P);

                // The SIM_1P figure at sheet9RowNo, column 10, is divided by 100 before it is
                // passed as the current rate, so 250 becomes "2.5".
                voInpFrmParam.SetCurrRate((sheet1P.Cells[sheet9RowNo, 10].Value / 100).ToString());

                Worksheet shtPl = this._xlsApp.GetSheet(SheetConst.SHEET_PL);

                // Plan-year amounts from PL row sheet13RowNo fill the editable list.
                string[] valueList = CmnUtils.GetSheetValues(shtPl, sheet13RowNo, 6, 5);
                voInpFrmParam.SetValueList(valueList);

                voInpFrmParam.Title = itemName;

                // The amount form works on the same sheet10RowNo row that the restore branch
                // resets.
                retVal = cmnUtils.InputByValueForm(sheet10RowNo, voInpFrmParam,cmbName);
            }

            return retVal;
        }

        /// <summary>
        /// Splits cost of sales into a variable rate and a fixed amount. Every six-slot array uses
        /// slot 0 for the current period, taken from SIM_1P column 10, and slots 1–5 for the five
        /// plan years. Returns whether OK was clicked, and the parameters change only then.
        /// </summary>
        public bool InputFixCostAmt()
        {

            Worksheet sheetSim = _xlsApp.GetSheet(SheetConst.SHEET_PL);

            // Item name from PL row 5, column 3; the dynamic cell value must hold text or be empty
            // for the string assignment to succeed.
            string itemName = sheetSim.Cells[5, 3].Value;

            CmnUtils cmnUtils = new CmnUtils(this._xlsApp, this._a6ParamSet, false);

            FrmCostValueInput frmCostValueInput = new FrmCostValueInput(itemName);

            frmCostValueInput.Text = "売上原価";
            frmCostValueInput.SetHint("黄色の欄に比率・金額を入力してください");
            frmCostValueInput.SetItemName("（変動比率・固定費額の設定）");

            double[] costRateList = new double[6];
            int i = 0;
            //--5年度当期実績の計算の算出
            Worksheet sheetSt = _xlsApp.GetSheet(SheetConst.SHEET_SIM_1P);
            // The current variable rate is current cost (row 5) over current sales (row 4): 600
            // over 1000 gives 0.6, and zero sales gives 0 instead of a division by zero.
            if (sheetSt.Cells[4, 10].Value != 0)
            {
                costRateList[0] = sheetSt.Cells[5, 10].Value / sheetSt.Cells[4, 10].Value;
            }
            else
            {
                costRateList[0] = 0;
            }

            // A6 row 5 holds the plan-year variable-cost rates.
            A6Param a6Param = this._a6ParamSet.GetParamByRowNo(5);
            List<double> porList = null;

            // When IsKeyInputedValue is 0 the computed values are used; otherwise the keyed-in
            // ones are. The other cost methods read through GetA6ParamByRowNo without this check.
            if (a6Param.IsKeyInputedValue == 0) {
                porList = a6Param.GetValues();
            } else {
                porList = a6Param.GetKeyInValues();
            }

            // The counter 7–11 maps to array slots 1–5 and list positions 0–4, so the list needs
            // at least five entries.
            for (i = 7; i <= 11; i++) {
                costRateList[i - 6] = porList[i - 7];
            }

            frmCostValueInput.SetCostRateList(costRateList);

            //---

            double[] fixValueList = new double[6];
            // The current fixed amount is SIM_1P row 8, column 10.
            fixValueList[0] = sheetSt.Cells[8, 10].Value;
            // Plan-year fixed amounts come from A6 row 9, the same row the OK branch writes.
            List <double> fixMoneyList = cmnUtils.GetA6ParamByRowNo(9);
            for (i = 7; i <= 11; i++) {
                fixValueList[i - 6] = fixMoneyList[i - 7];
            }

            frmCostValueInput.SetFixValueList(fixValueList);


            //変動費用リストに
            string[] salList = new string[6];
            Worksheet sheetPl = _xlsApp.GetSheet(SheetConst.SHEET_PL);
            // Current sales from SIM_1P row 4, then plan-year sales from PL row 6, columns 6 to
            // 10.
            salList[0] = sheetSt.Cells[4, 10].Value.ToString();
            for (i = 1; i <= 5; i++) {
                salList[i] = sheetPl.Cells[6, i + 5].Value.ToString();
            }
            frmCostValueInput.SetSalList(salList);

            double[] varList = new double[6];

            // Slot 0 is the actual current cost; plan-year slots are rate times sales, e.g. 0.6 ×
            // 1000 = 600.
            varList[0] = sheetSt.Cells[5, 10].Value;
            for (i = 7; i <= 11; i++) {
                varList[i - 6] = porList[i - 7] * ConvertUtils.CDbl(salList[i - 6]);
            }
            frmCostValueInput.SetVarList(varList);
            

            //金額入力へ

            string[] salList2 = CmnUtils.GetSheetValues(sheetPl, 7, 6, 5);

            // Fixed cost per plan year is the PL row 7 total minus its variable part, e.g. 700 −
            // 600 = 100. salList2 starts at index 0, hence the i − 1.
            double[] fixAmt = new double[6];
            fixAmt[0] = ConvertUtils.CDbl(sheetSt.Cells[8, 10].Value);

            for(i=1;i<=5;i++) {
                fixAmt[i] = ConvertUtils.CDbl(salList2[i-1]) - varList[i];
            }
            frmCostValueInput.SetFixList(fixAmt);

            // Totals and displayed values are computed only after all six-slot lists are in place,
            // just before the modal dialog opens.
            frmCostValueInput.CalTotal();
            frmCostValueInput.RefreshNewValue();

            // ShowDialog blocks until the user closes the form, so the result can be read right
            // after.
            frmCostValueInput.ShowDialog();

            bool retVal = frmCostValueInput.IsOkClicked();

            // On OK, variable rates go to A6 row 5, fixed amounts to row 9, and CheckBox7 is
            // enabled; on cancel nothing is written.
            if (retVal) {

                string[] varParams = frmCostValueInput.GetVarParams();
                cmnUtils.SetInputedParam(5, varParams);

                string[] fixParams = frmCostValueInput.GetFixParams();
                cmnUtils.SetInputedParam(9, fixParams);

                cmnUtils.EnableParam("CheckBox7");

            }

            return retVal;
        }

        /// <summary>
        /// Same cost-of-sales figures as InputFixCostAmt, but the user enters both parts as ratios
        /// of sales. On OK, fixed values go to A6 row 7 instead of row 9, and CheckBox5 is enabled.
        /// </summary>
        public bool InputCostRate()
        {
            Worksheet sheetSim = _xlsApp.GetSheet(SheetConst.SHEET_PL);

            // Item name from PL row 5, column 3, the cell the other cost methods also use.
            string itemName = sheetSim.Cells[5, 3].Value;

            CmnUtils cmnUtils = new CmnUtils(this._xlsApp, this._a6ParamSet, false);

            //売上原価

            FrmCostRateInput formCostRateInput = new FrmCostRateInput(itemName);

            formCostRateInput.Text = "売上原価";
            formCostRateInput.SetHint("黄色の欄に比率を入力してください");
            formCostRateInput.SetItemName("（売上高比率設定）");

            // This one array is filled with variable rates, passed to SetVarRateList, then
            // refilled with fixed rates for SetFixRateList.
            double[] rateList = new double[6];

            string[] salList = new string[6];
            // Slot 0 is current sales; slots 1–5 are plan-year sales from PL row 6, columns 6 to
            // 10.
            salList[0] = _xlsApp.GetSheet(SheetConst.SHEET_SIM_1P).Cells[4,10].Value.ToString();
            

            Worksheet shtSheetPl = _xlsApp.GetSheet(SheetConst.SHEET_PL);

            for (int i = 1; i <= 5; i++) {
                salList[i] = shtSheetPl.Cells[6, 5 + i].Value.ToString();
            }

            formCostRateInput.SetSalList(salList);


            //入力金額
            string[] varList = new string[6];
            varList[0] = _xlsApp.GetSheet(SheetConst.SHEET_SIM_1P).Cells[5, 10].Value.ToString();


            List<double> porList = cmnUtils.GetA6ParamByRowNo(5);
            for (int i = 7; i <= 11; i++) {
                // Plan-year variable cost is rate times sales, kept as text: 0.6 and "1000" give
                // "600".
                varList[i - 6] = (ConvertUtils.CDbl(porList[i - 7]) * ConvertUtils.CDbl(salList[i-6])).ToString();
            }

            formCostRateInput.SetVarList(varList);

            //変動費の計算
            string[] salList2 = CmnUtils.GetSheetValues(shtSheetPl, 7, 6, 5);//0

            string[] fixList = new string[6];

            // The current fixed figure is SIM_1P row 8, column 10.
            fixList[0] = _xlsApp.GetSheet(SheetConst.SHEET_SIM_1P).Cells[8, 10].Value.ToString();

            for (int i = 1; i <= 5; i++) {
                // Fixed cost is the PL row 7 total minus variable cost, turned into text by
                // concatenation with an empty string.
                fixList[i] =ConvertUtils.CDbl(salList2[i - 1]) - ConvertUtils.CDbl(varList[i]) + "";
            }

            formCostRateInput.SetFixList(fixList);

            //変動比率
            for (int i = 0; i <= 5; i++) {

                // Both rates divide by sales, and zero sales yields 0: variable 600, fixed 100 and
                // sales 1000 give 0.6 and 0.1.
                if (ConvertUtils.CDbl(salList[i]) != 0) {
                    rateList[i] = ConvertUtils.CDbl(varList[i]) / ConvertUtils.CDbl(salList[i]);
                } else {
                    rateList[i] = 0;
                }
            }

            formCostRateInput.SetVarRateList(rateList);

            //固定費比率
            for (int i = 0; i <= 5; i++)
            {
                if (ConvertUtils.CDbl(salList[i]) != 0)
                {
                    // Fixed rate per slot uses the same sales divisor and zero rule.
                    rateList[i] = ConvertUtils.CDbl(fixList[i]) / ConvertUtils.CDbl(salList[i]);
                }
                else
                {
                    rateList[i] = 0;
                }
            }

            // The arrays are complete here, so the totals computed next see every slot.
            formCostRateInput.SetFixRateList(rateList);

            formCostRateInput.CalTotal();

            formCostRateInput.RefreshNewValue();

            formCostRateInput.ShowDialog();

            bool retVal = formCostRateInput.IsOkClicked();

            if (retVal)
            {
                // On OK, variable rates go to A6 row 5, fixed rates to row 7, and CheckBox5 is
                // enabled.
                string[] varParams = formCostRateInput.GetVarParams();
                cmnUtils.SetInputedParam(5, varParams);

                string[] fixParams = formCostRateInput.GetFixParams();
                cmnUtils.SetInputedParam(7, fixParams);

                cmnUtils.EnableParam("CheckBox5");
            }

            return retVal;
        }

        /// <summary>
        /// Same flow as InputFixCostAmt for selling, general and administrative expenses. It uses
        /// SIM_1P row 6 for current variable cost, row 9 for current fixed cost, PL row 9 for
        /// plan-year totals, A6 rows 6 and 10, and CheckBox8.
        /// </summary>
        public bool InputFixAdminCostAmt()
        {

            Worksheet sheetSim = _xlsApp.GetSheet(SheetConst.SHEET_PL);

            string itemName = sheetSim.Cells[5, 3].Value;

            CmnUtils cmnUtils = new CmnUtils(this._xlsApp, this._a6ParamSet, false);

            FrmCostValueInput frmCostValueInput = new FrmCostValueInput(itemName);

            frmCostValueInput.Text = "販売費一般管理費";
            frmCostValueInput.SetHint("黄色の欄に比率・金額を入力してください");
            frmCostValueInput.SetItemName("（変動比率・固定費額の設定）"); 

            double[] costRateList = new double[6];
            int i = 0;
            //--5年度当期実績の計算の算出
            Worksheet sheetSt = _xlsApp.GetSheet(SheetConst.SHEET_SIM_1P);
            // Current variable rate is SIM_1P row 6 over row 4 sales, with 0 when sales are zero.
            if (sheetSt.Cells[4, 10].Value != 0)
            {
                costRateList[0] = sheetSt.Cells[6, 10].Value / sheetSt.Cells[4, 10].Value;
            }
            else
            {
                costRateList[0] = 0;
            }

            // Row 6 is read through GetA6ParamByRowNo, with no IsKeyInputedValue check here.
            List<double> porList = cmnUtils.GetA6ParamByRowNo(6);

            for (i = 7; i <= 11; i++) {
                costRateList[i - 6] = porList[i - 7];
            }

            frmCostValueInput.SetCostRateList(costRateList);

            //---

            double[] fixValueList = new double[6];
            // The current fixed amount is SIM_1P row 9; plan-year fixed amounts come from A6 row
            // 10.
            fixValueList[0] = sheetSt.Cells[9, 10].Value;
            List<double> fixMoneyList = cmnUtils.GetA6ParamByRowNo(10);
            for (i = 7; i <= 11; i++) {
                fixValueList[i - 6] = fixMoneyList[i - 7];
            }

            frmCostValueInput.SetFixValueList(fixValueList);

            //変動費用リストに
            string[] salList = new string[6];
            Worksheet sheetPl = _xlsApp.GetSheet(SheetConst.SHEET_PL);
            salList[0] = sheetSt.Cells[4, 10].Value.ToString();
            for (i = 1; i <= 5; i++) {
                salList[i] = sheetPl.Cells[6, i + 5].Value.ToString();
            }
            frmCostValueInput.SetSalList(salList);

            double[] varList = new double[6];

            // Slot 0 is actual current cost from row 6; plan-year slots are rate times sales.
            varList[0] = sheetSt.Cells[6, 10].Value;
            for (i = 7; i <= 11; i++) {
                varList[i - 6] = porList[i - 7] * ConvertUtils.CDbl(salList[i - 6]);
            }
            frmCostValueInput.SetVarList(varList);


            //金額入力へ

            string[] salList2 = CmnUtils.GetSheetValues(sheetPl, 9, 6, 5);

            // Fixed cost per plan year is the PL row 9 total minus its variable part.
            double[] fixAmt = new double[6];
            fixAmt[0] = ConvertUtils.CDbl(sheetSt.Cells[9, 10].Value);

            for (i = 1; i <= 5; i++) {
                fixAmt[i] = ConvertUtils.CDbl(salList2[i - 1]) - varList[i];
            }
            frmCostValueInput.SetFixList(fixAmt);

            frmCostValueInput.CalTotal();
            frmCostValueInput.RefreshNewValue();

            frmCostValueInput.ShowDialog();

            bool retVal = frmCostValueInput.IsOkClicked();

            if (retVal) {

                // On OK, variable rates go to A6 row 6, fixed amounts to row 10, and CheckBox8 is
                // enabled.
                string[] varParams = frmCostValueInput.GetVarParams();
                cmnUtils.SetInputedParam(6, varParams);

                string[] fixParams = frmCostValueInput.GetFixParams();
                cmnUtils.SetInputedParam(10, fixParams);

                cmnUtils.EnableParam("CheckBox8");

            }

            return retVal;
        }

        /// <summary>
        /// Rate version of the administrative-expense entry: it mirrors InputCostRate but reads
        /// SIM_1P rows 6 and 9 and PL row 9, writes A6 rows 6 and 8 on OK, and enables CheckBox6.
        /// </summary>
        public bool InputAdminCostRate()
        {
            Worksheet sheetSim = _xlsApp.GetSheet(SheetConst.SHEET_PL);

            string itemName = sheetSim.Cells[5, 3].Value;

            CmnUtils cmnUtils = new CmnUtils(this._xlsApp, this._a6ParamSet, false);

            //売上原価

            FrmCostRateInput formCostRateInput = new FrmCostRateInput(itemName);

            formCostRateInput.Text = "販売費一般管理費";
            formCostRateInput.SetHint("黄色の欄に比率を入力してください");
            formCostRateInput.SetItemName("（売上高比率設定）");

            double[] rateList = new double[6];

            string[] salList = new string[6];
            salList[0] = _xlsApp.GetSheet(SheetConst.SHEET_SIM_1P).Cells[4, 10].Value.ToString();


            Worksheet shtSheetPl = _xlsApp.GetSheet(SheetConst.SHEET_SIM_1P);
            Worksheet shtSheetPl2 = _xlsApp.GetSheet(SheetConst.SHEET_PL);

            for (int i = 1; i <= 5; i++) {
                salList[i] = shtSheetPl2.Cells[6, 5 + i].Value.ToString();
            }

            formCostRateInput.SetSalList(salList);


            //入力金額
            string[] varList = new string[6];
            // Slot 0 of the variable list is current administrative cost from SIM_1P row 6.
            varList[0] = _xlsApp.GetSheet(SheetConst.SHEET_SIM_1P).Cells[6, 10].Value.ToString();


            List<double> porList = cmnUtils.GetA6ParamByRowNo(6);
            for (int i = 7; i <= 11; i++) {
                varList[i - 6] = (ConvertUtils.CDbl(porList[i - 7]) * ConvertUtils.CDbl(salList[i - 6])).ToString();
            }

            formCostRateInput.SetVarList(varList);

            //変動費の計算
            string[] salList2 = CmnUtils.GetSheetValues(shtSheetPl2, 9, 6, 5);//0

            string[] fixList = new string[6];

            // The current fixed figure is SIM_1P row 9, column 10; plan-year fixed values are PL
            // row 9 minus variable cost.
            fixList[0] = _xlsApp.GetSheet(SheetConst.SHEET_SIM_1P).Cells[9, 10].Value.ToString();

            for (int i = 1; i <= 5; i++) {
                fixList[i] = ConvertUtils.CDbl(salList2[i - 1]) - ConvertUtils.CDbl(varList[i]) + "";
            }

            formCostRateInput.SetFixList(fixList);

            //変動比率
            for (int i = 0; i <= 5; i++) {
                if (ConvertUtils.CDbl(salList[i]) != 0) {
                    rateList[i] = ConvertUtils.CDbl(varList[i]) / ConvertUtils.CDbl(salList[i]);
                } else {
                    rateList[i] = 0;
                }
            }

            formCostRateInput.SetVarRateList(rateList);

            //固定費比率
            for (int i = 0; i <= 5; i++)
            {
                if (ConvertUtils.CDbl(salList[i]) != 0)
                {
                    rateList[i] = ConvertUtils.CDbl(fixList[i]) / ConvertUtils.CDbl(salList[i]);
                }
                else
                {
                    rateList[i] = 0;
                }
            }

            formCostRateInput.SetFixRateList(rateList);

            formCostRateInput.CalTotal();

            formCostRateInput.RefreshNewValue();

            formCostRateInput.ShowDialog();

            bool retVal = formCostRateInput.IsOkClicked();

            if (retVal)
            {
                // On OK, variable rates go to A6 row 6 and fixed rates to row 8; cancel leaves the
                // parameters untouched.
                string[] varParams = formCostRateInput.GetVarParams();
                cmnUtils.SetInputedParam(6, varParams);

                string[] fixParams = formCostRateInput.GetFixParams();
                cmnUtils.SetInputedParam(8, fixParams);

                cmnUtils.EnableParam("CheckBox6");
            }

            return retVal;
        }

    }
}
