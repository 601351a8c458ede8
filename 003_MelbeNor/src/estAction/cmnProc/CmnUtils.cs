/*
 * Keeps parameter values in sync between the Excel workbook and the in-memory parameter set, and
 * runs checkbox-driven actions when those values or check states change. Sheet changes are polled
 * by FireSheetChange, which copies changed cells into parameters and runs each parameter's action
 * through ExecuteCheckBoxAction. Checking a box goes through EnableParam or DisableParam, which
 * call FindRelatedCheckBox and then SetCheckboxStatus to update the on-sheet checkboxes and the
 * parameter states together. The input-form methods store what the user typed as key-in values
 * with SetInputedParam, and may write those values back to the original-data sheet through
 * SetInpFmtParamByItemNo.
 */
using Microsoft.Office.Interop.Excel;
using System;
using System.Collections.Generic;
using System.Linq;
using MelbeNor.utils;
using MelbeNor.beans;
using MelbeNor.constant;

namespace MelbeNor.estAction.cmnProc {
    /// <summary>共通関数群定義クラス </summary>
    public partial class CmnUtils {

        /// <summary>エクセルアプリケーション </summary>
        private ExcelApp _xlsApp;

        /// <summary>全体設定管理クラス </summary>
        private A6ParamSet _a6ParamSet;

        /// <summary>モンテカルロモードの場合はtrue </summary>
        private Boolean _isMcMode;

        /// <summary>コンストラクタ </summary>
        public CmnUtils(ExcelApp xlsApp, A6ParamSet a6ParamSet, Boolean isMcMode = false) {
            this._xlsApp = xlsApp;
            this._a6ParamSet = a6ParamSet;
            this._isMcMode = isMcMode;
        }

        /// <summary>
        ///  パラメタ入力フォームから入力された値を判断しパラメタ入力処理を行う
        ///  パラメタ入力シートの変更イベント後と、アクション後、最終スケジュール行更新直後に実施する。
        /// </summary>
        public void FireSheetChange() {

            // Starts as true so the polling loop runs at least once.
            bool isValChanged = true;
            int exeCnt = 0;

            Worksheet sht = _xlsApp.GetSheet(SheetConst.SHEET_PARAM_INP);
            // The used-range size is taken once, before the loop, so the block reread on each pass
            // keeps the same size even if an action grows the sheet.
            int rowSize = sht.UsedRange.Rows.Count;
            int colSize = sht.UsedRange.Columns.Count;

            // Each pass handles at most one changed parameter and then rereads the sheet, because
            // the action it runs may rewrite other cells. The cap of 100 passes ends the loop if
            // actions keep changing values back and forth.
            while (isValChanged && exeCnt < 100) {
                isValChanged = false;
                exeCnt++;

                List<A6Param> lstA6Param = _a6ParamSet.GetParams();

                // 一度にシートからデータ取得して判定を行う。
                object[,] vall = sht.Range[(Object)sht.Cells[1, 1], (Object)sht.Cells[rowSize, colSize]].Value2;

                // The !isValChanged condition stops the scan at the first changed parameter, so
                // the next pass works from freshly read values.
                for (int parCnt = 0; parCnt < lstA6Param.Count && !isValChanged; parCnt++) {
                    A6Param param = lstA6Param[parCnt];
                    // Only checked parameters whose values were not typed into a form are synced
                    // here. Key-in values are never overwritten from the sheet.
                    if (param.CheckStatus == 1 && param.IsKeyInputedValue == 0) {

                        string[] sheetVal = new string[5];
                        for (int cCnt = 0; cCnt < 5; cCnt++) {
                            // Reads five consecutive cells, columns 7 to 11, into indexes 0 to 4.
                            // Empty cells become "".
                            Object val = vall[param.RowNo, cCnt + 7];  // 7列目が開始列
                            if (val != null) {
                                sheetVal[cCnt] = val.ToString();
                            } else {
                                sheetVal[cCnt] = "";
                            }
                        }

                        if (param.IsValueChanged(sheetVal)) {
                            for (int cCnt = 0; cCnt < sheetVal.Length; cCnt++) {
                                double retVal = 0;
                                // Blank or non-numeric text is stored as 0. For example, the cells
                                // {"12", "", "abc", "3.5", "0"} become 12, 0, 0, 3.5, 0.
                                if (double.TryParse(sheetVal[cCnt], out retVal)) {
                                    param.SetValueAt(cCnt, retVal);
                                } else {
                                    param.SetValueAt(cCnt, 0);
                                }
                            }

                            ExecuteCheckBoxAction(param);
                            isValChanged = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A6行番号から最新値を取得する
        /// </summary>
        /// <param name="rowNo"></param>
        /// <returns></returns>
        public List<double> GetA6ParamByRowNo(int rowNo) {
            // When the parameter is flagged as key-inputed, its form-entered values take
            // precedence over its current values.
            A6Param param = this._a6ParamSet.GetParamByRowNo(rowNo);
            List<double> ret = null;
            if (param.IsKeyInputedValue == 1) {
                ret = param.GetKeyInValues();
            } else {
                ret = param.GetValues();
            }
            return ret;
        }

        /// <summary>
        /// A6行番号から最新値を取得する(String[])
        /// </summary>
        /// <param name="rowNo"></param>
        /// <returns></returns>
        public String[] GetA6ParamString(int rowNo) {
            A6Param param = this._a6ParamSet.GetParamByRowNo(rowNo);
            List<double> ret = null;
            if (param.IsKeyInputedValue == 1) {
                ret = param.GetKeyInValues();
            } else {
                ret = param.GetValues();
            }
            // Each value is turned into text with double.ToString, which uses the current
            // culture's number format.
            String[] retStrArry = new String[ret.Count];
            for (Int32 cnt = 0; cnt < ret.Count; cnt++) {
                retStrArry[cnt] = ret[cnt].ToString();
            }
            return retStrArry;
        }


        /// <summary>
        /// パラメタ入力枠を使用可能にする
        /// </summary>
        /// <param name="cbName"></param>
        public void EnableParam(string cbName) {
            SetCheckboxStatus(cbName, 1);
        }

        /// <summary>
        /// パラメタ入力枠を使用不可にする
        /// </summary>
        /// <param name="cbName"></param>
        public void DisableParam(string cbName) {
            SetCheckboxStatus(cbName, 0);
        }

        /// <summary>
        /// パラメタのチェックボックスを設定する（1:使用可能 0:使用不可）
        /// 同一スケジュールのチェックボックスは同じ状態に、同一A6Noの他スケジュールは使用不可にし、使用可能にしたもののアクションを実行する
        /// </summary>
        private void SetCheckboxStatus(string cbName, int status) {
            List<String> sameStatCb = new List<String>();
            List<String> excludeStatCb = new List<String>();
            FindRelatedCheckBox(cbName, sameStatCb, excludeStatCb);
            // Excluded names are set to 0 first, and names in the same group are written
            // afterwards. A name in both lists therefore ends up with the requested status.
            Dictionary<String, int> statMap = new Dictionary<String, int>();
            excludeStatCb.ForEach(name => statMap[name] = 0);
            sameStatCb.ForEach(name => statMap[name] = status);
            // Parameters with no checkbox have an empty name. Dropping that key keeps them out of
            // both the shape update and the action loop.
            statMap.Remove("");

            // シート上のチェックボックス（パラメータ一覧 (原データ)）に反映
            Worksheet sht = _xlsApp.GetSheet("6-A3 パラメータ一覧 (原データ)");
            // Only OLE control shapes whose names are in the map are changed. Other shapes on the
            // sheet stay as they are.
            for (int i = 1; i <= sht.Shapes.Count; i++) {
                dynamic objCtl = sht.Shapes.Item(i).OLEFormat.Object;
                if (objCtl is OLEObject && statMap.ContainsKey(objCtl.Name)) {
                    ((Microsoft.Vbe.Interop.Forms.CheckBox)objCtl.Object).Value = (statMap[objCtl.Name] == 1);
                }
            }
            // Parameter states are updated only after the sheet checkboxes are set. Actions run
            // only for the entries that were set to 1, never for those cleared.
            foreach (var stat in statMap) {
                A6Param param = _a6ParamSet.GetParamByCheckBoxName(stat.Key);
                param.CheckStatus = stat.Value;
                if (stat.Value == 1) {
                    ExecuteCheckBoxAction(param);
                }
            }
        }

        /// <summary>
        /// チェックボックスのアクションを実行する
        /// </summary>
        private void ExecuteCheckBoxAction(A6Param param) {
            // The action is looked up by checkbox name. If no action exists for that name, the
            // user sees error ERR_033 and nothing runs.
            checkBoxActions.IfCheckBoxAction action = checkBoxActions.CheckBoxActionFactory.GetActionInstance(param.CheckBoxName, _a6ParamSet, _xlsApp, _isMcMode);
            if (action != null) {
                action.Execute(param.CheckBoxName);
            } else {
                MsgUtil.ShowMessage(CommonConst.ERR_033, "エラー", param.CheckBoxName);
            }
        }


        /// <summary>
        /// 同一スケジュールチェックボックスと、同一A6No,A6スケジュールグループの
        ///  異なるスケジュールのチェックボックスを返す
        /// </summary>
        /// <param name="currCbName"></param>
        /// <param name="sameStatCb"></param>
        /// <param name="excludeStatCb"></param>
        private void FindRelatedCheckBox(String currCbName, List<String> sameStatCb, List<String> excludeStatCb) {
            // Collects two sets of names. Same holds every checkbox in the current parameter's
            // schedule group. Exclude holds checkboxes that share an A6No with a member of that
            // group, plus the rest of their own group when that group name has no "|". For
            // example, take group G1 = {cb1 (A6No 5), cb2 (A6No 6)}, where A6No 5 also owns cb3 in
            // group G2 = {cb3, cb4}. That gives same = {cb1, cb2} and exclude = {cb3, cb4}.
            A6Param parm = _a6ParamSet.GetParamByCheckBoxName(currCbName);

            // 現スケジュール判定
            List<A6Param> lstA6Param = _a6ParamSet.GetGroup(parm.ScheduleGroup);
            for (int cnt = 0; cnt < lstA6Param.Count; cnt++) {
                A6Param localParm = lstA6Param[cnt];
                String localChkboxName = localParm.CheckBoxName;
                if (!sameStatCb.Contains(localChkboxName)) {
                    // The Contains checks keep both lists free of duplicates and keep any name
                    // from appearing in both.
                    sameStatCb.Add(localChkboxName);
                }
            }

            // 変更スケジュール判定
            // 変更を行った時は、同一A6No,同一A6スケジュールグループの他のスケジュールグループは、リセットする
            for (int cnt = 0; cnt < lstA6Param.Count; cnt++) {

                List<A6Param> lstLoacalA6Param = _a6ParamSet.GetParamByA6No(lstA6Param[cnt].A6No);
                for (int cnt2 = 0; cnt2 < lstLoacalA6Param.Count; cnt2++) {

                    A6Param localParm = lstLoacalA6Param[cnt2];
                    String localChkboxName = localParm.CheckBoxName;

                    if (!sameStatCb.Contains(localChkboxName) && !excludeStatCb.Contains(localChkboxName)) {
                        excludeStatCb.Add(localChkboxName);
                        // Group names that contain "|" are not expanded. Only that single checkbox
                        // is excluded, not the rest of its group.
                        if (localParm.ScheduleGroup.IndexOf("|") < 0) {
                            List<A6Param> lstLocalA6Param = _a6ParamSet.GetGroup(localParm.ScheduleGroup);
                            for (int cnt3 = 0; cnt3 < lstLocalA6Param.Count; cnt3++) {
                                A6Param localParm2 = lstLocalA6Param[cnt3];
                                String localChkboxName2 = localParm2.CheckBoxName;
                                if (!sameStatCb.Contains(localChkboxName2) && !excludeStatCb.Contains(localChkboxName2)) {
                                    excludeStatCb.Add(localChkboxName2);
                                }
                            }
                        }
                    }

                }
            }

            // 現スケジュールがスケジュールの１グループに含まれていない時は、
            // 設定されている値を維持する。
            if (lstA6Param.Count == 0) {
                sameStatCb.Add(currCbName); // 自分の項目は設定されている値を維持するため、設定させておく
                List<A6Param> lstLoacalA6Param = _a6ParamSet.GetParamByA6No(parm.A6No);
                for (int cnt2 = 0; cnt2 < lstLoacalA6Param.Count; cnt2++) {
                    A6Param localParm = lstLoacalA6Param[cnt2];
                    String localChkboxName = localParm.CheckBoxName;

                    if (!sameStatCb.Contains(localChkboxName) && !excludeStatCb.Contains(localChkboxName)) {
                        excludeStatCb.Add(localChkboxName);
                        if (localParm.ScheduleGroup.IndexOf("|") < 0) {
                            List<A6Param> lstLocalA6Param = _a6ParamSet.GetGroup(localParm.ScheduleGroup);
                            for (int cnt3 = 0; cnt3 < lstLocalA6Param.Count; cnt3++) {
                                A6Param localParm2 = lstLocalA6Param[cnt3];
                                String localChkboxName2 = localParm2.CheckBoxName;
                                if (!sameStatCb.Contains(localChkboxName2) && !excludeStatCb.Contains(localChkboxName2)) {
                                    excludeStatCb.Add(localChkboxName2);
                                }
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// BSシートの値から入力値を自動計算する
        /// </summary>
        public void AutoCalBySaleAmt(int rowNo, String cmbName) {
            List<double> retVals = new List<double>();
            // Source columns 9 to 13 are each compared with the column to their left, so column 8
            // is also read.
            int srcRow = 9;
            Worksheet sourceSht = _xlsApp.GetSheet(SheetConst.SHEET_BS);
            for (int cnt = 0; cnt < 5; cnt++) {
                // Only decreases count, because each min(0, ...) drops any increase. For example,
                // row 20 going from 100 to 80 gives -20, and row 21 going from 50 to 70 gives 0,
                // so the result is -20.
                double d = Math.Min(0, sourceSht.Cells[20, cnt + srcRow].Value - sourceSht.Cells[20, cnt + srcRow - 1].Value)
                        + Math.Min(0, sourceSht.Cells[21, cnt + srcRow].Value - sourceSht.Cells[21, cnt - 1 + srcRow].Value);
                retVals.Add(d);
            }

            A6Param param = _a6ParamSet.GetParamByRowNo(rowNo);
            // Marking the values as key-inputed keeps FireSheetChange from overwriting them with
            // sheet values later.
            param.IsKeyInputedValue = 1;
            for (int cnt = 0; cnt < retVals.Count; cnt++) {
                // Both the key-in and the current values are set, so either getter returns the
                // computed amounts.
                param.SetKeyInValueAt(cnt, retVals[cnt]);
                param.SetValueAt(cnt, retVals[cnt]);
            }
            // cmbName must not be null. A blank name skips enabling the checkbox.
            if (cmbName.Trim().Length > 0) {
                this.EnableParam(cmbName);
            }
        }

        /// <summary>
        /// パラメタ入力行を元に戻す（入力値リセット・チェックボックスリセット）
        /// </summary>
        /// <param name="rowNo"></param>
        /// <param name="cmbName"></param>
        public void RevoveryParamInputRow(int rowNo, String cmbName) {
            A6Param param = _a6ParamSet.GetParamByRowNo(rowNo);
            // The reset values are written back to the original-data sheet row for this A6No, so
            // the sheet matches the parameter again.
            param.ResetValues();
            List<double> retVals = param.GetValues();
            String[] setVals = new String[retVals.Count];
            for (int cnt = 0; cnt < setVals.Length; cnt++) {
                setVals[cnt] = retVals[cnt].ToString();
            }
            this.SetInpFmtParamByItemNo(param.A6No, setVals);

            if (cmbName.Trim().Length > 0) {
                this.EnableParam(cmbName);
            }
        }

        /// <summary>
        /// シートから値を取得する。
        /// </summary>
        /// <param name="sht"></param>
        /// <param name="rowNo"></param>
        /// <param name="startCol"></param>
        /// <param name="cnt"></param>
        /// <returns></returns>
        public static String[] GetSheetValues(Worksheet sht, int rowNo, int startCol, int cnt) {
            // Reads cells one at a time and returns cnt strings, with empty cells turned into "".
            String[] retVals = new String[cnt];
            for (int cnt2 = 0; cnt2 < cnt; cnt2++) {
                object val = sht.Cells[rowNo, startCol + cnt2].Value;
                if (val != null) {
                    retVals[cnt2] = val.ToString();
                } else {
                    retVals[cnt2] = "";
                }
            }
            return retVals;
        }

        /// <summary>
        ///  パラメタ入力シート番号と入力値を指定して、入力値を設定する
        /// </summary>
        /// <param name="itemNo"></param>
        /// <param name="param"></param>
        public void SetInpFmtParamByItemNo(int itemNo, String[] param) {

            Worksheet paramOrgSht = _xlsApp.GetSheet(SheetConst.SHEET_PARAM_ORG);

            int rowNo = -1;
            int matchCd = 0;

            // Searches column B from row 4 down for the first integer equal to itemNo. The row
            // count is read again on each iteration, and the loop stops as soon as a row is found.
            for (int rCnt = 4; rCnt <= paramOrgSht.UsedRange.Rows.Count && rowNo < 0; rCnt++) {
                object numObj = paramOrgSht.Cells[rCnt, 2].Value;
                if (numObj != null && Int32.TryParse(numObj.ToString(), out matchCd) && matchCd == itemNo) {
                    rowNo = rCnt;
                }
            }

            int size = 5;
            // When no row matches, rowNo stays -1 and nothing is written. Otherwise the values are
            // written as text into consecutive cells starting at column 5.
            for (int cnt = 0; cnt < param.Length && rowNo > 0; cnt++) {
                paramOrgSht.Cells[rowNo, size + cnt].Value = param[cnt];
            }
        }

        /// <summary>
        /// 指定された値を、指定された行に対するパラメタ入力テーブル調達額部に設定する。
        /// </summary>
        /// <param name="rowNo"></param>
        /// <param name="param"></param>
        public void SetInputedParam(int rowNo, String[] param) {
            A6Param aparam = _a6ParamSet.GetParamByRowNo(rowNo);
            // Entries that cannot be parsed are stored as 0. The number of values set follows the
            // length of the input array.
            for (int cnt = 0; cnt < param.Length; cnt++) {
                double retVal = 0;
                if (double.TryParse(param[cnt], out retVal)) {
                    aparam.SetKeyInValueAt(cnt, retVal);
                } else {
                    aparam.SetKeyInValueAt(cnt, 0);
                }
            }
            aparam.IsKeyInputedValue = 1;

            // Only parameters without a checkbox write their values back to the original-data
            // sheet right away.
            if (aparam.CheckBoxName.Length == 0) {
                this.SetInpFmtParamByItemNo(aparam.A6No, param); // パラメタ入力枠
            }
        }

        /// <summary>
        /// 比率入力方式用フォームを起動する
        /// （黒枠・黄枠増加額）
        /// </summary>
        /// <param name="rowNo"></param>
        /// <returns>OKがクリックされた場合はTrue</returns>
        public bool InputByRateForm(int rowNo, estAction.beans.VoInpFrmParam frmParam, String cbName) {


            bool ret = true;

            // While Excel events are off, this returns false without showing the form.
            if (!_xlsApp.GetApplication().EnableEvents) {
                return false;
            }

            Worksheet mainSht = _xlsApp.GetSheet(SheetConst.SHEET_BS);
            // The form caption is taken from cell D4 of the BS sheet.
            String caption = mainSht.Cells[4, 4].Value;
            estAction.frm.FrmRateInput frm = new estAction.frm.FrmRateInput(caption);
            frm.ShowFrmDlg(frmParam);

            // The entered values are read before the form is disposed. Cancel leaves the parameter
            // unchanged.
            if (frm.IsOkClicked()) {
                String[] param = frm.GetParams();
                SetInputedParam(rowNo, param);
                ret = true;
            } else {
                ret = false;
            }

            frm.Dispose();


            // The checkbox is enabled only when a name was given and OK was clicked.
            if (cbName != null && cbName.Trim().Length > 0) {
                if (ret) {
                    this.EnableParam(cbName);
                }
            }
            return ret;
        }

        /// <summary>
        /// 増加額入力方式用フォームを起動する
        ///（黒枠・黄枠増加額）
        /// </summary>
        /// <param name="rowNo"></param>
        /// <returns>OKがクリックされた場合はTrue</returns>
        public bool InputByIncRateForm(int rowNo, estAction.beans.VoInpFrmParam frmParam, String cbName) {
            // Unlike the other two form methods, this one does not check whether Excel events are
            // enabled.
            bool ret = true;


            Worksheet mainSht = _xlsApp.GetSheet(SheetConst.SHEET_BS);
            String caption = mainSht.Cells[4, 4].Value;
            estAction.frm.FrmRateInput frm = new estAction.frm.FrmRateInput(caption);

            // Increase-rate mode must be set before the dialog is shown.
            frm.SetIncRateMode(true);
            frm.ShowFrmDlg(frmParam);

            bool isCbCkAct = false;
            if (cbName != null && cbName.Trim().Length > 0) {
                isCbCkAct = true;
            }

            if (frm.IsOkClicked()) {
                String[] param = frm.GetParams();
                SetInputedParam(rowNo, param);
                ret = true;
            } else {
                ret = false;
            }

            frm.Dispose();


            if (isCbCkAct) {
                if (ret) {
                    this.EnableParam(cbName);
                }
            }
            return ret;
        }

        /// <summary>
        /// 値入力フォームを起動する
        /// </summary>
        /// <param name="rowNo"></param>
        /// <param name="frmParam"></param>
        /// <param name="cbName"></param>
        /// <returns></returns>
        public bool InputByValueForm(int rowNo, estAction.beans.VoInpFrmParam frmParam, String cbName) {

            bool ret = true;

            // While Excel events are off, this returns false without showing the form.
            if (!_xlsApp.GetApplication().EnableEvents) {
                ret = false;
                return ret;
            }

            Worksheet mainSht = _xlsApp.GetSheet(SheetConst.SHEET_BS);
            String caption = mainSht.Cells[4, 4].Value;
            estAction.frm.FrmValueInput frm = new estAction.frm.FrmValueInput(caption);
            frm.ShowFrmDlg(frmParam);

            bool isCbCkAct = false;
            if (cbName != null && cbName.Trim().Length > 0) {
                isCbCkAct = true;
            }

            // On OK, the values are stored as key-in values through SetInputedParam. On cancel,
            // nothing is stored and the checkbox is left as it is.
            if (frm.IsOkClicked()) {
                String[] param = frm.GetParams();
                SetInputedParam(rowNo, param);
                ret = true;
            } else {
                ret = false;
            }

            frm.Dispose();


            if (isCbCkAct) {
                if (ret) {
                    this.EnableParam(cbName);
                }
            }

            return ret;
        }
    }
}
