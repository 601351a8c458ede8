/*
 * Moves account-item figures between an Excel input worksheet and the data layer for one project:
 * it clears, formats and fills the sheet, checks the period and tax-rate cells, and turns the item
 * grid into period data to store and delete. Each database step creates an instance through
 * CreateMitenixInstance and runs between BeginTransaction and EndTransaction. The layout the code
 * reads is as follows: row 1 holds column titles, and period columns are those titled "A". Rows 2
 * and 3 hold each period's start and end, and row 4 its tax rate. From row 5 on, column 1 holds an
 * item code and column 3 a user item name.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;
using System.Drawing;

using SOLDEVIA.AppLogic;
using MelbeNor.constant;
using MelbeNor.beans;
using MelbeNor.mitenix;
using MelbeNor.utils;

namespace MelbeNor.app
{
    class InputSheetApp : BaseAppLogic
    {
        /// <summary>
        /// Returns an empty string without using either argument.
        /// </summary>
        public override string Execute(object o, string s)
        {
            return "";
        }

        /// <summary>
        /// Set status of project
        /// </summary>
        /// <param name="pjName"></param>
        /// <param name="status"></param>
        public void SetProcStatus(string pjName, string status)
        {
            // The status update runs in its own transaction.
            ProjProcesser bSet = (ProjProcesser)CreateMitenixInstance(typeof(ProjProcesser));
            BeginTransaction();
            try
            {
                bSet.SetProjectStatus(pjName, status);
                EndTransaction();
            }
            catch (Exception e)
            {
                // Any failure rolls the transaction back and rethrows, so the caller still gets
                // the original exception.
                RollbackTranscation();
                throw;
            }
        }


        
        /// <summary>
        /// Write inputsheet info.
        /// </summary>
        /// <param name="sht"></param>
        /// <param name="pjName"></param>
        /// <param name="fromPeriod"></param>
        /// <param name="toPeriod"></param>
        /// <param name="reusedPjName"></param>
        public void RefreshInputSheet(Worksheet sht, 
                                      string pjName, string fromPeriod, string toPeriod,
                                      string reusedPjName)
        {
            //get the used cell amount
            int usedRowCount = sht.UsedRange.Rows.Count;
            // These counts are used as the last row and column numbers below, which match the
            // sheet only when the used range begins at cell A1.
            int usedColCount = sht.UsedRange.Columns.Count;
            //clear befor using
            if (usedRowCount > 2 && usedColCount > 5)
            {
                // Clears every cell from row 2, column 6 to the bottom-right used cell: period
                // dates, tax rates and item values. The row 1 titles are kept; for example, a 10x8
                // used range clears F2:H10.
                Range tempRange = sht.Range[
                    sht.Cells[2, 6],
                    sht.Cells[usedRowCount, usedColCount]];
                tempRange.Clear();
            }

            if (usedRowCount > 4)
            {
                // Clears the item code and name area, columns 1 to 5 from row 5 down; for example,
                // 10 used rows clear A5:E10.
                Range tempRange = sht.Range[
                    sht.Cells[5, 1],
                    sht.Cells[usedRowCount, 5]];
                tempRange.Clear();
            }

            Range rng = sht.Range[sht.Cells[2, 1], sht.Cells[2, 1]];
            // Row 2 is set to text so that period strings stay strings and are not turned into
            // dates; SaveInputData reads them with "as String", which yields null for a non-text
            // value.
            rng.EntireRow.NumberFormatLocal = "@"; //STRING FORMAT

            rng = sht.Range[sht.Cells[4, 1], sht.Cells[4, 1]];
            // Row 4 holds the tax rate, shown as a percentage with two decimals.
            rng.EntireRow.NumberFormatLocal = "0.00%"; //PERCENT FORMAT

            // The sheet is cleared and formatted before it is filled, so the values written by
            // SetPeriodDataToSheet take these formats.
            AccountItemMitenix bSet = (AccountItemMitenix)CreateMitenixInstance(typeof(AccountItemMitenix));
            BeginTransaction();
            bSet.SetPeriodDataToSheet(sht, pjName, 
                fromPeriod, toPeriod, reusedPjName);
            EndTransaction();

            // Column widths are fitted after the data is written, so they match the new contents.
            ExcelUtil.AutoFitSheet(sht, 1, 1);
        }

       
        /// <summary>
        /// check inputsheet info
        /// </summary>
        /// <param name="sht"></param>
        /// <returns></returns>
        public bool CheckInputData(Worksheet sht)
        {
            int colCount = sht.UsedRange.Columns.Count;
            // Once isOk is false, every loop below stops, so the user sees at most one error
            // message.
            bool isOk = true;

            //check Period Info
            for (int row = 2; row <= 3 && isOk != false; row++)
            {
                // Only columns from 3 to the last used column whose row 1 title, trimmed, equals
                // "A" are checked; rows 2 and 3 are the period start and end.
                for (int col = 3;
                        col <= colCount && isOk != false; col++)
                {
                    //check the title cell is not null
                    if (sht.Cells[1, col].value != null &&
                        (sht.Cells[1, col].value.ToString().Trim()).Equals(
                        "A"))
                    {
                        // A missing or whitespace-only period cell fails with ERR_001.
                        if (sht.Cells[row, col].Value == null ||
                            sht.Cells[row, col].Value.ToString().Trim().Length == 0)
                        {
                            isOk = false;
                            MsgUtil.ShowMessage(
                                CommonConst.ERR_001,
                                "エラー", null);
                        }
                        else
                        {
                            //check the YYYY-MM format
                            isOk = FormatUtil.CheckPeriod(
                                sht.Cells[row, col].Value.ToString());
                            // Whether the text is a valid period is decided by
                            // FormatUtil.CheckPeriod, and a false result shows ERR_002.
                            if (isOk == false)
                            {
                                MsgUtil.ShowMessage(
                                    CommonConst.ERR_002,
                                    "エラー", null);
                            }
                        }
                    }
                }
            }

            //check tax rate
            for (int col = 3;
                     col < colCount && isOk != false; col++)
            {
                if (sht.Cells[1, col].value != null &&
                    sht.Cells[1, col].value.ToString().Trim().Equals(
                    "A"))
                {
                    Object taxObj = null;
                    if (sht.Cells[4, col].Value != null)
                    {
                        taxObj = sht.Cells[4, col].Value.ToString();
                    }

                    //check 実効税率
                    if (taxObj == null ||
                        (taxObj.ToString().Trim().Length == 0))
                    {
                        MsgUtil.ShowMessage(CommonConst.ERR_003,
                            "エラー", null);
                        isOk = false;
                    }
                    else
                    {
                        double taxValue = -1;
                        // A numeric cell gives a double whose string form parses back. Text such
                        // as "30%" fails TryParse, which sets isOk to false and shows ERR_004.
                        isOk = double.TryParse(
                        taxObj.ToString(), out taxValue);
                        if (isOk == false)
                        {
                            MsgUtil.ShowMessage(CommonConst.ERR_004,
                               "エラー", null);
                        }
                    }
                }
            }

            return isOk;
        }

        //TEST
        protected void TestDblParser()
        {
            // Runs sample amount formats through ParseInputValue and throws the results away;
            // nothing is compared.
            List<Object> valueArr = new List<Object>();
            valueArr.Add("(1,876.5)");
            valueArr.Add("△ 1,876.5");
            valueArr.Add("▲ 1,876.5");
            valueArr.Add("(¥1,500)");
            valueArr.Add("123,456.0");
            for (int i=0; i<valueArr.Count; i++) {
                ParseInputValue(valueArr[i]);
            }
        }

        /// <summary>
        /// Turns a cell value into a double. Null or blank input gives 0. Unparsable text makes
        /// double.Parse throw, which SaveInputData catches per cell.
        /// </summary>
        protected double ParseInputValue(Object objValue)
        {
            string strValue = "";
            double value = 0;
            if (objValue != null) {
                strValue = objValue.ToString().Trim();    
            }
            if (strValue.Length > 0) {
                //remove space, yen sign and comma
                strValue = strValue.Replace(" ", "");
				strValue = strValue.Replace("¥", "");
                strValue = strValue.Replace(",", "");
                if (strValue.StartsWith("(")) {
                    strValue = strValue.Replace("(", "-");
                    strValue = strValue.Replace(")", "");
                } else if (strValue.StartsWith("△")) {
                    strValue = strValue.Replace("△", "-");
                } else if (strValue.StartsWith("▲")) {
                    strValue = strValue.Replace("▲", "-");
                }
                value = double.Parse(strValue);
            }
            return value;
        }

        /// <summary>
        /// Save inputsheet info.
        /// </summary>
        /// <returns></returns>
        public bool SaveInputData(Worksheet sht, String projName)
        {
            // resultPeriodsData collects the values to save. deletedPeriodsData collects item
            // codes whose cells are "Del" or empty, which are removed after the save succeeds.
            bool bResult = true;

            //put period to result bean
            PeriodsData resultPeriodsData = new PeriodsData(projName);
            PeriodsData deletedPeriodsData = new PeriodsData(projName);

            //get the sheet data
            int rowCount = sht.UsedRange.Rows.Count;
            int colCount = sht.UsedRange.Columns.Count;

            //find the last period column
            bool foundTitle = false;
            // Despite its name, lastProcessRow holds a column number. The scan runs right to left
            // down to column 6 and stops at the last column titled "A"; with no such column it
            // stays 6.
            int lastProcessRow = 6;
            for (int col = colCount; col > 5 
                   && foundTitle == false; col--)
            {
                String title = sht.Cells[1, col].Value;
                if (title != null &&
                    title.TrimStart().Equals(
                    "A"))
                {
                    lastProcessRow = col;
                    foundTitle = true;
                }
            }

            String errMsg = "";
            bool foundErrorValue = false;
            // Each period column is processed in turn, and the first error message stops both this
            // loop and the row loop.
            for (int col = 6;
                        col <= lastProcessRow && errMsg.Length == 0;
                        col++)
            {
                double taxRate = 0;
                try
                {
                    // Casting the cell value to double throws for an empty or text cell, and the
                    // catch turns that into a tax-rate message.
                    taxRate = (double)sht.Cells[4, col].Value;
                }
                catch (Exception ex)
                {
                    errMsg = errMsg + "実効税率欄に数字を入力してください。\n";
                }
                //check year info
                String fromYear = sht.Cells[2, col].Value as String;
                String toYear = sht.Cells[3, col].Value as String;
                if (fromYear == null || toYear == null)
                {
                    errMsg = errMsg + "決算期の開始年月と終了年月を入力してください。";
                }
                else if (fromYear.Length == 0 || toYear.Length == 0)
                {
                    errMsg = errMsg + "決算期の開始年月と終了年月を入力してください。";
                }

                for (int row = 5;
                        row <= rowCount && errMsg.Length == 0;
                        row++)
                {
                    if (sht.Cells[row, 1].Value != null)
                    {
                        String itemCode = (String)sht.Cells[row, 1].Value;
                        if (itemCode.Trim().Length > 0)
                        {
                            // An item code without "/" is not saved. Its row is painted red from
                            // column 1 to the last period column and counted as a warning, and the
                            // save goes on without it.
                            int secIndex = itemCode.IndexOf("/");
                            if (secIndex < 0)
                            {
                                Range tempRange = sht.Range[
                                    sht.Cells[row, 1], sht.Cells[row, lastProcessRow]];
                                tempRange.Interior.Color = Color.Red;
                                
                                foundErrorValue = true;
                            }
                            else
                            {
                                Object valueObj = sht.Cells[row, col].Value;
                                if (valueObj != null)
                                {
                                    String strValue = valueObj.ToString();
                                    // "Del", in any letter case, marks the item for deletion in
                                    // this period, and each toYear and code pair is added only
                                    // once.
                                    if (strValue.Equals("Del", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        if (deletedPeriodsData.ContainsItem(toYear, itemCode) == false)
                                        {
                                            deletedPeriodsData.AddAccountItemCode(
                                                fromYear, toYear, itemCode, 0);
                                        }
                                    }
                                    else
                                    {
                                        try
                                        {
                                            // Values are summed, so two rows with the same code in
                                            // one period add up; for example, 100 and 50 are
                                            // stored as 150.
                                            double value = ParseInputValue(valueObj);
                                            //sum up
                                            resultPeriodsData.SumAccountItem(fromYear, toYear,
                                                itemCode, value);
                                            String userItemName = "";
                                            
                                            // The user item name comes from column 3 and is stored
                                            // with the summed value.
                                            if (sht.Cells[row, 3].value != null)
                                            {
                                                userItemName = (String)sht.Cells[row,
                                                    3].value;
                                            }
                                            
                                            resultPeriodsData.SetItemUserName(fromYear, toYear, itemCode, userItemName);
                                            // A value un-marks a deletion only for rows of this
                                            // column that came before it. A "Del" in a later row
                                            // marks the item again, even though it already has a
                                            // value to save.
                                            deletedPeriodsData.RemoveItem(toYear, itemCode);                                            
                                        }
                                        catch (Exception ex)
                                        {
                                            // The message gets the sheet row and column filled in.
                                            // For example, a bad cell at row 7, column 8 replaces
                                            // {%0} with 7 and {%1} with 8.
                                            errMsg = CommonConst.ERR_045;
                                            errMsg = errMsg.Replace("{%0}", "" + row);
                                            errMsg = errMsg.Replace("{%1}", "" + col);
                                        } 
                                    }
                                }
                                else
                                {
                                    // An empty value cell is treated the same as "Del".
                                    if (deletedPeriodsData.ContainsItem(toYear, itemCode) == false)
                                    {
                                        deletedPeriodsData.AddAccountItemCode(
                                            fromYear, toYear, itemCode, 0);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // A row with an empty code cell is painted red and counted as a warning.
                        // This happens again for each period column.
                        Range tempRange = sht.Range[
                            sht.Cells[row, 1], sht.Cells[row, lastProcessRow]];
                        tempRange.Interior.Color = Color.Red;
                        
                        foundErrorValue = true;
                    }
                }

                //period tax rate
                if (errMsg.Length == 0)
                {
                    // Periods are keyed by their end value. When the lookup for this column
                    // returns null, the tax rate is not stored.
                    PeriodItems periodItems = resultPeriodsData.GetPeriodItems(toYear);
                    if (periodItems != null)
                    {
                        periodItems.TaxRate = taxRate;
                    }
                }
            }

            //save o database
            if (errMsg.Length > 0)
            {
                // Any collected error aborts the save before the database is touched.
                MsgUtil.ShowMessage(CommonConst.ERR_999, CommonConst.MSG_TITLE_ERR, errMsg);
                return false;
            }
            if (foundErrorValue)
            {
                // Red rows only trigger an information message, and the rows that passed are still
                // saved.
                MsgUtil.ShowMessage(CommonConst.INF_020, CommonConst.MSG_TITLE_INF, null);
            }

            AccountItemMitenix bSet = (AccountItemMitenix)CreateMitenixInstance(typeof(AccountItemMitenix));
            BeginTransaction();

            // Deletions run only after the save succeeds, so both are committed together. A false
            // result from SaveInputData rolls back and skips the deletions.
            bResult = bSet.SaveInputData(resultPeriodsData);
            if (bResult == true)
            {
                bSet.DeleteInputData(deletedPeriodsData);
                EndTransaction();
            }
            else
            {
                RollbackTranscation();
            }
            return bResult;

        }
    }
}
