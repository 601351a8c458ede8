/*
 * Builds the default Monte Carlo parameter set for one project and simulation.
 * GetDefaultMcParameter registers four output cells, then reads three analysis sheets stored in
 * the database. From these it derives a normal distribution for sales growth, normal distributions
 * for four cost ratios and triangle distributions for six working-capital turnover items. If any
 * of those stored sheets is missing, it stops and returns null with a message naming the analysis
 * to run first. The private helpers scan a stored SheetContent from its rightmost column leftwards
 * to find the latest value, while the two public FromParamSheet methods derive a distribution from
 * columns 5 to 9 of a live Excel worksheet row instead.
 */
using System;
using System.Collections.Generic;
using SOLDEVIA.AppLogic;
using Microsoft.Office.Interop.Excel;
using RDotNet;
using SOLDEVIA.Util;
using MelbeNor.app;
using MelbeNor.beans;
using MelbeNor.beans.mc;
using MelbeNor.constant;
using MelbeNor.env;

namespace MelbeNor.helper.mc
{
    /// <summary>
    /// Holds no state, since every member is static, and every DistriParamDef built here targets
    /// column 7 of the parameter input sheet.
    /// </summary>
    public class McParamGenerator
    {
        /// <summary>
        /// デフォルトの乱数分布設定を取得する。
        /// ・事業価値、株主価値
        /// ・FCF,期末現金残高
        /// ・売上高増加率
        /// ・売上原価収益性変動費、売上原価収益性固定費、販管費収益性変動費、販管費収益性固定費
        /// ・売上債権、棚卸資産、その他流動資産、仕入債務、未払債務、その他負債
        /// を取得する
        /// </summary>
        /// <param name="pjName"></param>
        /// <param name="simName"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public static McParam GetDefaultMcParameter(string pjName, string simName, out string errMsg)
        {
            // errMsg stays empty on success, and each early return below sets param to null and a
            // message at the same time.
            errMsg = "";
            McParam param = new McParam(pjName, simName);
            param.ParameterDescription = "デフォルト評価指標";

            SimMngApp app = (SimMngApp)(AppLogicFactory.GetInstance("MelbeNor", "MelbeNor.app.SimMngApp"));
            app.LoadA6Params(pjName, simName);

            // The four outputs are added before any stored sheet is checked, so they are thrown
            // away along with param if a sheet turns out to be missing.
            McSimOutputDef od = new McSimOutputDef(SheetConst.SHEET_RECOMBINE_CF, 51, 7, "FCF");
            param.AddOutputDefinition(od);
            od = new McSimOutputDef(SheetConst.SHEET_RECOMBINE_CF, 103, 7, "期末現金残高");
            param.AddOutputDefinition(od);
            od = new McSimOutputDef(SheetConst.SHEET_VALUE_EST, 62, 7, "事業価値");
            param.AddOutputDefinition(od);
            od = new McSimOutputDef(SheetConst.SHEET_VALUE_EST, 71, 7, "株主価値");
            param.AddOutputDefinition(od);

            // A5.D75:S75、D84:S84をデフォルト値とする。
            SheetContent shtA5 = app.LoadSheetContentFromDB(pjName, SheetConst.SIM_NAME_A5_VALUE_EST, SheetConst.SIM_NAME_A5_VALUE_EST);

            if (shtA5 == null)
            {
                param = null;
                errMsg = "「A5.会計の質評価」を実行してからシミュレーションを再度実行してください。";

                return param;
            }

            // The sales growth rate goes to row 3 of the input sheet, and its mean is the latest
            // numeric value in row 6 of the stored A5 sheet.
            DistriParamDef def = new DistriParamDef();
            def.SheetId = SheetConst.SHEET_PARAM_INP;
            def.Name = McParam.PARAM_ID_SalesGrowthRate;
            def.RowIndex = 3;
            def.ColumnIndex=7;

            double val = 0;
            int dataCol = -1;
            // The result of this call is overwritten by the next call, so only row 9 decides
            // whether the fallback spread below is computed.
            bool isContinue = GetLastColValue(6, shtA5, out val, out dataCol);

            // D84:S84の最終列の値を取得する
            double lastVal = 0;
            // If row 9 ends in a number, that number is used directly as the standard deviation.
            // If its last filled cell is #DIV/0! or nothing is found, isContinue is false and
            // dataCol points at that cell, or is -1.
            isContinue = GetLastColValue(9, shtA5, out lastVal, out dataCol);

            double prevVal = val;
            double exptVal;
            CellContent prevCont; 
            double tmpVal;
            // Fallback spread from two points: val and the row 6 cell one column left of dataCol.
            // If that cell is missing or not numeric, prevVal stays equal to val and the spread
            // comes out 0.
            if (!isContinue)
            {
                prevCont=shtA5.GetCellContent(6,dataCol-1);
                if (prevCont!=null){
                    string wkVal = prevCont.getContext();

                    tmpVal = 0;
                    if (double.TryParse(wkVal, out tmpVal))
                    {
                        prevVal = tmpVal;
                    }
                }

                exptVal = (val + prevVal)/2;

                // Example: val 0.10 and prevVal 0.06 give exptVal 0.08 and squared deviations
                // 0.0004 + 0.0004 = 0.0008. Dividing by 0.08 gives 0.01, whose square root is 0.1.
                lastVal =  (val-exptVal)*(val-exptVal) + (prevVal - exptVal) * (prevVal - exptVal);
                if (exptVal != 0)
                {
                    lastVal = Math.Sqrt(lastVal/exptVal);
                }
                else
                {
                    lastVal = Math.Sqrt(lastVal);
                }
                // A negative mean makes the ratio negative, and Math.Sqrt then returns NaN, which
                // is replaced by 0.
                if (Double.IsNaN(lastVal))
                {
                    lastVal = 0;
                }
            }

            ParamNormalDistri dist = new ParamNormalDistri(val, lastVal);
            def.ParameterValues = dist;
            param.AddParamDefinition(def);

            // A4-1.2の売上原価収益性、販管費収益性変動費、固定費を取得する。
            // ※)想定により求められる３年値をDistで設定するため、「想定」の列がどこかを求める
            SheetContent shtA42 = app.LoadSheetContentFromDB(pjName, SheetConst.SIM_NAME_A4_1_2_NORMAL_EARN, SheetConst.SIM_NAME_A4_1_2_NORMAL_EARN);

            if (shtA42 == null)
            {
                param = null;
                errMsg = "「A4-1.正常収益力分析」を実行してからシミュレーションを再度実行してください。";

                return param;
            }

            // This is the rightmost column holding any stored cell in row 9. It serves as the
            // inclusive last column of the samples used for each cost item's spread.
            int exptCol = GetLastColNo(9, shtA42);

            // Each cost item pairs a target row on the input sheet with a source row of A4-1.2
            // (here 5 and 97). Both its mean and its samples are ratios to row 96, per
            // CreateNormalDistriDefFromA4.
            def = CreateNormalDistriDefFromA4(McParam.PARAM_ID_CostOfSalesRatio_VariableCost,
                5, 97, exptCol,
                shtA42);

            param.AddParamDefinition(def);

            def = CreateNormalDistriDefFromA4(McParam.PARAM_ID_CostOfSalesRatio_FixedCost,
                7, 100, exptCol,
                shtA42);

            param.AddParamDefinition(def);

            def = CreateNormalDistriDefFromA4(McParam.PARAM_ID_SellingAndAdminExpenses_VariableCost,
                6, 98, exptCol,
                shtA42);

            param.AddParamDefinition(def);


            def = CreateNormalDistriDefFromA4(McParam.PARAM_ID_SellingAndAdminExpenses_FixedCost,
                 8, 101, exptCol,
                shtA42);

            param.AddParamDefinition(def);

            // A4-2.純資産・運転資本分析
            // ※)想定により求められる３年値をDistで設定するため、「想定」の列がどこかを求める
            SheetContent shtA4_1_1 = app.LoadSheetContentFromDB(pjName, SheetConst.SIM_NAME_A4_2_WORK_CAPITAL_ANALY, SheetConst.SIM_NAME_A4_2_WORK_CAPITAL_ANALY);
            if (shtA4_1_1 == null)
            {
                param = null;
                errMsg = "「A4-2.純資産・運転資本分析」を実行してからシミュレーションを再度実行してください。";

                return param;
            }

            // This is the rightmost column of row 57 that holds any cell, whatever its content.
            int col = GetLastColNo(57, shtA4_1_1);

            // 計算回転期間
            col = col - 1;       // 3年値の次列の"想定"ではなく、3年値の列を指定する

            // Each working-capital item is located by its label text in column 7 of the stored
            // A4-2 sheet, not by a fixed row. Its distribution is written to input rows 60 to 65.
            def = CreateTriangleDistriDefFromA42(McParam.PARAM_ID_AccountReceivable_Turnover,
                60, "売上債権",
                col,
                shtA4_1_1);

            param.AddParamDefinition(def);

            def = CreateTriangleDistriDefFromA42(McParam.PARAM_ID_Inventory_Turnover,
                61, "棚卸資産",
                col,
                shtA4_1_1);

            param.AddParamDefinition(def);

            def = CreateTriangleDistriDefFromA42(McParam.PARAM_ID_OtherCurrentAssets_Turnover,
                62, "その他流動資産",
                col,
                shtA4_1_1);

            param.AddParamDefinition(def);

            def = CreateTriangleDistriDefFromA42(McParam.PARAM_ID_TradePayables_Turnover,
                63, "仕入債務",
                col,
                shtA4_1_1);

            param.AddParamDefinition(def);

            def = CreateTriangleDistriDefFromA42(McParam.PARAM_ID_OutstandingDebt_Turnover,
                64,"未払債務",
                col,
                shtA4_1_1);

            param.AddParamDefinition(def);

            def = CreateTriangleDistriDefFromA42(McParam.PARAM_ID_OtherLiabilities_Turnover,
                65,"その他負債",
                col,
                shtA4_1_1);

            param.AddParamDefinition(def);

            // On success param carries 4 output definitions and 11 distribution definitions: 1 for
            // sales growth, 4 for cost ratios and 6 for turnovers.
            return param;
        }

        /// <summary>
        /// SHEET_PARAM_INPのパラメータから正規分布を算出し、DistriParamDefを返却する。
        /// DistriParamDef生成時のsetToRowNoを設定する
        /// </summary>
        /// <param name="sht"></param>
        /// <param name="inpRowNo"></param>
        /// <param name="distriName"></param>
        /// <param name="setToRowNo"></param>
        /// <returns></returns>
        public static DistriParamDef GetNormalDistriDefFromParamSheet(Worksheet sht, int inpRowNo, string distriName, int setToRowNo)
        {
            // Value2 of a multi-cell range is a 1-based object[,], here [1,1] to [1,5] for columns
            // 5 to 9. A cell holding text would make the later double unboxing throw
            // InvalidCastException.
            object[,] rngVals = sht.Range[sht.Cells[inpRowNo, 5], sht.Cells[inpRowNo, 9]].Value2;

            double expVal = 0;
            double avgVal = 0;
            double dist = 0;

            object tmpVal;
            tmpVal = rngVals[1, 1];
            // The distribution mean is the column 5 value alone, not the average computed below.
            if (tmpVal != null) expVal = (double)tmpVal;

            for (int i = 1; i <= 5; i++)
            {
                tmpVal = rngVals[1, i];
                if (tmpVal != null) avgVal = avgVal + (double)tmpVal;
            }

            // The sum is always divided by 5, so empty cells count as zero in the average.
            avgVal = avgVal / 5;

            for (int i = 1; i <= 5; i++)
            {
                tmpVal = rngVals[1, i];
                if (tmpVal != null)
                {
                    double hen = avgVal - (double)tmpVal;
                    dist = dist + hen * hen;
                }
            }
            // The spread is the square root of the summed squared deviations of the non-empty
            // cells, not divided by a count. Example: 1,2,3,4,5 give an average of 3, a sum of
            // 4+1+0+1+4 = 10 and a spread of about 3.162, while the mean stays 1.
            dist = Math.Sqrt(dist);

            DistriParamDef ret = new DistriParamDef();

            ret.Name = distriName;
            ret.SheetId = SheetConst.SHEET_PARAM_INP;
            ret.RowIndex = setToRowNo;
            ret.ColumnIndex = 7;

            ParamNormalDistri dte = new ParamNormalDistri(expVal, dist);

            ret.ParameterValues = dte;

            return ret;
        }

        public static DistriParamDef GetTriangleDistriDefFromParamSheet(Worksheet sht, int inpRowNo, string distriName, int setToRowNo)
        {
            object[,] rngVals = sht.Range[sht.Cells[inpRowNo, 5], sht.Cells[inpRowNo, 9]].Value2;

            double min = 0;
            double max = 0;
            double avgVal = 0;

            object tmpVal;
            
            // 先頭の値で最小値と最大値を初期化する
            tmpVal = rngVals[1, 1];
            // The column 5 value is the mode. If that cell is empty, min and max start at 0, so
            // the range always includes 0.
            if (tmpVal != null) avgVal = (double)tmpVal;
            min = avgVal;
            max = avgVal;

            for (int i = 1; i <= 5; i++)
            {
                tmpVal = rngVals[1, i];
                if (tmpVal != null)
                {
                    double wkVal = (double)tmpVal;

                    if (wkVal < min) min = wkVal;
                    if (wkVal > max) max = wkVal;
                }
            }

            DistriParamDef ret = new DistriParamDef();

            ret.Name = distriName;
            ret.SheetId = SheetConst.SHEET_PARAM_INP;

            // Example: 24, 36 and 12 in columns 5 to 7 give min 1, max 3 and mode 2 after division
            // by 12.
            min = min / 12;
            max = max / 12;
            avgVal = avgVal / 12;
            ret.RowIndex = setToRowNo;
            ret.ColumnIndex = 7;

            ParamTriangleDistri dte = new ParamTriangleDistri(min, max, avgVal);

            ret.ParameterValues = dte;

            return ret;
        }

        /// <summary>
        /// A4-2.純資産・運転資本分析の項目から３角分布をセットする
        /// パラメータとする行を入力した結果がA4にあるため、たどれるようにする
        /// </summary>
        /// <param name="distriName"></param>
        /// <param name="setToRow"></param>
        /// <param name="itemName"></param>
        /// <param name="a4ToCol"></param>
        /// <param name="a4Content"></param>
        /// <returns></returns>
        private static DistriParamDef CreateTriangleDistriDefFromA42(string distriName,
            int setToRow,
            string itemName,
            int a4ToCol,
            SheetContent a4Content)
        {
            DistriParamDef ret = new DistriParamDef();

            ret.Name = distriName;
            ret.SheetId = SheetConst.SHEET_PARAM_INP;
            ret.RowIndex = setToRow;
            ret.ColumnIndex = 7;
          
            int findRowNo = -1;

            // The search runs bottom-up in column 7 and stops at the first exact match, which is
            // the lowest row carrying the label. If there is no match, findRowNo stays -1.
            for (int i = a4Content.MaxRowNo; (i >= 1) && (findRowNo < 0); i--)
            {
                CellContent cell = a4Content.GetCellContent(i, 7);
                if (cell != null)
                {
                    string cellVal = cell.getContext();

                    if (cellVal != null && cellVal.Equals(itemName))
                    {
                        findRowNo = i;
                    }
                }
            }
            
            double tmpVal=0;
            double min=0;
            double max=0;
            CellContent a4Cell = a4Content.GetCellContent(findRowNo, a4ToCol);
            // The cell at a4ToCol is the mode. If it is missing or not numeric, isSuccess is
            // false, the walk is skipped, and min, max and mode all end up 0.
            bool isSuccess = a4Cell != null && Double.TryParse(a4Cell.getContext(), out tmpVal);
            
            // 3年値の計算回転期間の最小と最大値を求める
            int col = a4ToCol - 1;
            min = tmpVal;
            max = tmpVal;
            // The walk reads column col-1, so a4ToCol-2 comes first and each pass moves one column
            // left. It stops at the first missing or non-numeric cell, or once col reaches 0.
            while (isSuccess && col > 0)
            {
                double wkVal = 0;

                CellContent c2 =  a4Content.GetCellContent(findRowNo, col-1);
                if (c2 != null)
                {
                    isSuccess = Double.TryParse(c2.getContext(), out wkVal);
                    if (isSuccess)
                    {
                        if (wkVal > max)
                        {
                            max = wkVal;
                        }

                        if (wkVal < min)
                        {
                            min = wkVal;
                        }
                    }
                } else
                {
                    isSuccess = false;
                }
                col--;
            }

            // ChallengeSheetの運転資本は月割を計算するので12で割っておく
            tmpVal = tmpVal / 12;
            min = min /12;
            max = max / 12;

            ParamTriangleDistri dte = new ParamTriangleDistri(min, max, tmpVal);


            ret.ParameterValues = dte;

            return ret;
        }

        /// <summary>
        /// A4-1.2の想定値から正規分布を求めて返却する
        /// </summary>
        /// <param name="distriName"></param>
        /// <param name="setToRow"></param>
        /// <param name="a4Row"></param>
        /// <param name="a4ToCol"></param>
        /// <param name="a4Content"></param>
        /// <returns></returns>
        private static DistriParamDef CreateNormalDistriDefFromA4(string distriName, int setToRow, int a4Row, int a4ToCol, SheetContent a4Content)
        {
            DistriParamDef ret = new DistriParamDef();

            ret.Name = distriName;
            ret.SheetId = SheetConst.SHEET_PARAM_INP;
            ret.RowIndex = setToRow;
            ret.ColumnIndex = 7;

            int dataCol = -1;

            double numberator = 0;
            // The mean is the latest numeric value of a4Row divided by the latest numeric value of
            // row 96. Example: 300 / 1000 = 0.3. When row 96 yields 0 or no number, the raw value
            // is kept.
            GetLastColValue(a4Row, a4Content, out numberator, out dataCol);

            double denominator = 0;
            GetLastColValue(96, a4Content, out denominator, out dataCol);

            if (denominator != 0)
            {
                numberator = numberator / denominator;
            }


            // 都度の想定を含んだ分散と想定
            SetNormalDistriParams(a4Row, 5, a4ToCol, numberator, a4Content, ret, 96);

            return ret;
        }

        /// <summary>
        /// 都度の想定を含んだ分散と想定を設定する
        /// </summary>
        /// <param name="rowNo"></param>
        /// <param name="startCol"></param>
        /// <param name="endCol"></param>
        /// <param name="exptVal"></param>
        /// <param name="shtContent"></param>
        /// <param name="distriDef"></param>
        /// <param name="divRowNo"></param>
        private static void SetNormalDistriParams(int rowNo, int startCol, int endCol, double exptVal, SheetContent shtContent, DistriParamDef distriDef, int divRowNo=-1)
        {
            double sum = 0;
            double disp = 0;
            List<double> varList = new List<double>();

            // Non-numeric or missing source cells are skipped. A divisor that does not parse
            // counts as 1, and a missing divisor cell leaves the value undivided.
            for (int i = startCol; i <= endCol; i++)
            {
                CellContent cell = shtContent.GetCellContent(rowNo, i);

                double val = 0;

                if (cell != null)
                {
                    string cellVal = cell.getContext();

                    bool isSuccess = Double.TryParse(cellVal, out val);
                    if (isSuccess)
                    {
                        if (divRowNo > 0)
                        {
                            CellContent dCell = shtContent.GetCellContent(divRowNo, i);
                            double divVal = 1;
                            if (dCell != null)
                            {
                                if (!Double.TryParse(dCell.getContext(), out divVal))
                                {
                                    divVal = 1;
                                }
                                if (divVal != 0)
                                {
                                    val = val / divVal;
                                }
                            }
                        }
                     
                        varList.Add(val);
                        sum = sum + val;
                    }
                }
            }
            // With no samples this becomes 0/0 = NaN. The NaN then carries into disp and is reset
            // to 0 below.
            sum = sum / varList.Count;

            for (int i=0; i<varList.Count; i++)
            {
                double hen = varList[i] - sum;
                disp = disp + hen * hen;
            }

            // The spread is sqrt(sum of squared deviations / sample mean). Example: samples 2 and
            // 4 give a mean of 3, squares totalling 2, then 2/3 and a spread of about 0.816. The
            // distribution mean itself is the caller's exptVal.
            if (sum != 0)
            {
                disp = Math.Sqrt(disp / sum);
            }
            else
            {
                disp = Math.Sqrt(disp);
            }
            if (Double.IsNaN(disp))
            {
                disp = 0;
            }

            ParamNormalDistri dte = new ParamNormalDistri(exptVal, disp);
            distriDef.ParameterValues = dte;
        }

        /// <summary>
        /// Scans the row from MaxColNo leftwards and stops at the first cell that parses as a
        /// number, returning true with that number in val. It also stops at a cell containing
        /// #DIV/0!, returning false with dataCol set. If neither is found, dataCol is -1 and the
        /// result is false. A failed TryParse leaves val at 0 in both false cases.
        /// </summary>
        private static bool GetLastColValue(int rowNo, SheetContent shtContent, out double val, out int dataCol)
        {
            val = 0;
            dataCol = -1;
            bool isNumberatorContinue = false;

            for (int i = shtContent.MaxColNo; (i >= 1) && (dataCol < 0); i--)
            {
                CellContent cell = shtContent.GetCellContent(rowNo, i);

                if (cell != null)
                {
                    string cellVal = cell.getContext();

                    // 値あり
                    if (Double.TryParse(cellVal, out val))
                    {
                        dataCol = i;
                        isNumberatorContinue=true;
                    }
                    else if (cellVal.IndexOf("#DIV/0!") >= 0)
                    {
                        // #DIV/0!の場合は前年以降で回数を求める
                        dataCol = i;
                    }
                }
            }

            return isNumberatorContinue;
        }

        /// <summary>
        /// Returns the rightmost column whose cell exists in the row, whatever it holds, or -1 when
        /// none does or MaxColNo is below 1.
        /// </summary>
        private static int GetLastColNo(int rowNo, SheetContent shtContent)
        {
            int colId = -1;

            for (int i = shtContent.MaxColNo; (i >= 1) && (colId < 0); i--)
            {
                CellContent cell = shtContent.GetCellContent(rowNo, i);

                if (cell != null)
                {
                    colId = i;
                }
            }

            return colId;
        }

        /// <summary>
        /// Returns the rightmost column in the row whose text equals findKey exactly, or -1 when
        /// there is none.
        /// </summary>
        private static int FindCol(int rowNo, string findKey, SheetContent shtContent)
        {
            int colId = -1;

            for (int i = shtContent.MaxColNo; (i >= 1) && (colId < 0); i--)
            {
                CellContent cell = shtContent.GetCellContent(rowNo, i);

                if ( cell!=null && cell.getContext().Equals( findKey))
                {
                    colId = i;
                }
            }

            return colId;
        }
    }
}
