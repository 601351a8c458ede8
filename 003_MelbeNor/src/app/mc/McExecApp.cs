using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Diagnostics;
using SOLDEVIA.AppLogic;
using MelbeNor.mitenix;
using Microsoft.Office.Interop;
using Microsoft.Office.Interop.Excel;
using MelbeNor.beans;
using MelbeNor.helper.mc;
using MelbeNor.constant;
using MelbeNor.beans.mc;
using MelbeNor.exceptions;

namespace MelbeNor.app.mc
{
    public class McExecApp : BaseAppLogic
    {
        /// <summary>
        /// Returns an empty string whatever arguments are passed.
        /// </summary>
        public override string Execute(object o, string s)
        {
            return "";
        }

        /// <summary>
        /// 竜巻図作成用の要素作成
        /// </summary>
        /// <param name="xlsPath"></param>
        /// <param name="evalItems"></param>
        /// <param name="sampleDataCnt"></param>
        /// <param name="a6ParamSet"></param>
        /// <param name="outItemIdx"></param>
        /// <returns></returns>
        public List<TornadoElement> CreateTornadoElements(string xlsPath, EvalItems evalItems, int sampleDataCnt, A6ParamSet a6ParamSet, int outItemIdx)
        {
            // The temporary copy keeps the source file name but lives in the system temp folder,
            // so "C:\data\a.xlsx" becomes "<temp>\a.xlsx".
            int i = xlsPath.LastIndexOf( System.IO.Path.DirectorySeparatorChar );
            string fileName = xlsPath.Substring(i+1);
            string tmpXlsfilePath = System.IO.Path.GetTempPath() + fileName;

            List<InputItem> inputs = evalItems.GetEvalInputItems();
            // The usable sample count is the smallest of sampleDataCnt and every input's array
            // length. For example, a request of 1000 with arrays of 1000 and 800 gives 800.
            int sampleCnt = sampleDataCnt;
            for (int j = 0; j < inputs.Count; j++)
            {
                InputItem input = inputs[j];
                double[] values = input.Value;
                if (sampleCnt > values.Length)
                {
                    sampleCnt = values.Length;
                }
            }

            List<TornadoElement> result = new List<TornadoElement>();
            OutputItem calTargetOutItem = (OutputItem) evalItems.getOutputEvalItemAt(outItemIdx);
            int outputTargetItemColIdx = calTargetOutItem.SheetInfo.ColNo;
            int outputTargetItemRowIdx = calTargetOutItem.SheetInfo.RowNo;
            string calTargetOutItemSheetName = calTargetOutItem.SheetInfo.Sheet.Name;
            // File.Copy below is called without overwrite and throws if the destination exists.
            // Deleting here and at the end of each iteration keeps the temp path free; File.Delete
            // does nothing when the file is absent.
            File.Delete(tmpXlsfilePath);
            for( int index=0; index< inputs.Count; ++index )
            {
                // Each input gets its own fresh copy, so values written for one input never carry
                // over to the next.
                File.Copy(xlsPath, tmpXlsfilePath);
                ExcelApp app = new ExcelApp(tmpXlsfilePath, false);
                Worksheet sht = app.GetSheet(SheetConst.SHEET_PARAM_ORG);
                app.EnableRefresh(false);
                A6Param param = a6ParamSet.GetParamByRowNo(inputs[index].SheetInfo.RowNo);
                // The row is looked up by A6No on the parameter sheet. If it is not found, A6NoRow
                // becomes -1.
                param.A6NoRow = GetRowNoByA6No(param.A6No, sht);

                // Column 5 (E) of the parameter row is the cell that holds the input value.
                Range targetInputRange = sht.Range[sht.Cells[param.A6NoRow, 5], sht.Cells[param.A6NoRow, 5]];

                Worksheet rsltSheet = app.GetSheet(calTargetOutItemSheetName);
                double minValue = 0;
                double maxValue = 0;

                // Writes each sample into the cell while tracking the min and max. For values {3,
                // 1, 4} the loop ends with min 1 and max 4. If sampleCnt is 0, both stay 0.
                for (int j = 0; j < sampleCnt; j++)
                {
                    targetInputRange.Value2 = inputs[index].Value[j];
                    if (j == 0)
                    {
                        minValue = inputs[index].Value[j];
                        maxValue = minValue;
                    }
                    else
                    {
                        minValue = System.Math.Min(minValue, inputs[index].Value[j]);
                        maxValue = System.Math.Max(maxValue, inputs[index].Value[j]);
                    }
                }
                //lower deviation setting
                targetInputRange.Value2 = minValue;
                // The output cell is read right after the minimum is written, giving the left end
                // of the tornado bar.
                double lowerValue = rsltSheet.Cells[outputTargetItemRowIdx, outputTargetItemColIdx].Value;

                //upper deviation setting
                targetInputRange.Value2 = maxValue;
                double uppperValue = rsltSheet.Cells[outputTargetItemRowIdx, outputTargetItemColIdx].Value;

                TornadoElement tornadoElement = new TornadoElement(inputs[index].Title, minValue, maxValue);
                tornadoElement.OutputLeftValue = lowerValue;
                tornadoElement.OutputRightValue = uppperValue;
                result.Add(tornadoElement);

                // Excel is quit before the copy is deleted; the file is still held open until
                // then.
                app.Quit();
                File.Delete(tmpXlsfilePath);
            }
            return result;
        }

        /// <summary>
        /// モンテカルロ・シミュレーションを行う。
        /// 入力評価項目の配列データから乱数配列を作成し、出力評価項目を計算する。
        /// </summary>
        /// <param name="evalItems"></param>
        /// <param name="sampleDataCnt"></param>
        public void ExecuteByMc(EvalItems evalItems, int sampleDataCnt, A6ParamSet a6ParamSet, System.Windows.Forms.Label lblInfo)
        {
            // Every output's previously collected values are cleared first, so each run's outputs
            // hold only this run's samples.
            List<InputItem> inputs = evalItems.GetEvalInputItems();
            List<OutputItem> outputs = evalItems.GetOutputItems();

            for (int i = 0; i < outputs.Count; i++)
            {
                outputs[i].ClearValues();
            }
            
            ExcelApp app = evalItems.GetXlsApp();
            app.EnableRefresh(false);



            lblInfo.Text = "乱数発生中...";
            //
            // 乱数配列を作成
            //
            for (int i = 0; i < inputs.Count; i++)
            {
                // Replaces each input's Value with freshly generated data from its distribution
                // parameter. A generator failure surfaces as AppException from generateInpData.
                double[] vads = generateInpData(inputs[i].Parameter, sampleDataCnt);
                inputs[i].Value = vads;
            }
            //
            // 乱数配列の数を取得
            //
            int sampleCnt = sampleDataCnt;
            for (int i = 0; i < inputs.Count; i++)
            {
                InputItem input = inputs[i];
                double[] values = input.Value;
                if (sampleCnt > values.Length)
                {
                    sampleCnt = values.Length;
                }
            }
            string strMessage = "乱数配列のデータ数：" + sampleCnt.ToString( ) + "\n";

            //
            // シミュレーションを実施
            //
            int cntGoingToRefresh = 0;
            Worksheet sht = app.GetSheet(SheetConst.SHEET_PARAM_ORG);

            int[] inputRowNoaList = new int[inputs.Count];
            int inputRange1a6NoStartRow = 0;
            int inputRange1a6NoEndRow = 0;
            // Resolves each input's sheet row, stores it on the A6Param, and tracks the smallest
            // and largest row. Together these define one contiguous block that can be read and
            // written in a single call.
            for ( int i = 0; i < inputs.Count; i++ )
            {
                A6Param param = a6ParamSet.GetParamByRowNo( inputs[i].SheetInfo.RowNo );
                // パラメータの「分布型表示用行No」を設定する
                param.A6NoRow = GetRowNoByA6No( param.A6No, sht );
                inputRowNoaList[i] = param.A6NoRow;
                if ( i == 0 )
                {
                    inputRange1a6NoStartRow = param.A6NoRow;
                    inputRange1a6NoEndRow = param.A6NoRow;
                }
                else
                {
                    if ( inputRange1a6NoStartRow > param.A6NoRow )
                    {
                        inputRange1a6NoStartRow = param.A6NoRow;
                    }
                    if ( inputRange1a6NoEndRow < param.A6NoRow )
                    {
                        inputRange1a6NoEndRow = param.A6NoRow;
                    }
                }
            }
            for ( int i = 0; i < inputRowNoaList.Length; i++ )
            {
                // Converts absolute rows into 1-based offsets within that block. Rows 10, 14 and
                // 12 give start 10, end 14 and offsets 1, 5 and 3.
                inputRowNoaList[i] = inputRowNoaList[i] - inputRange1a6NoStartRow + 1;
            }
            

            Range formulaRange1 = sht.Range[sht.Cells[inputRange1a6NoStartRow, 5], sht.Cells[inputRange1a6NoEndRow, 9]];

            Object[,] formulas = formulaRange1.Formula;
            ParamCalMethod[,] paramCalMethodList = new ParamCalMethod[formulaRange1.Rows.Count, formulaRange1.Columns.Count];
            // Holds each cell's original formula so the whole block can be restored after the
            // simulation.
            object[,] backupFarmulas = new string[formulaRange1.Rows.Count, formulaRange1.Columns.Count];
            for ( int i = 1; i <= formulaRange1.Rows.Count; i++ )
            {
                for ( int j = 1; j <= formulaRange1.Columns.Count; j++ )
                {
                    // A cell is marked for derivation when it is blank (no formula and no value)
                    // or holds a constant (text not starting with "="). Cells that start with "="
                    // keep their formula and are left to Excel.
                    bool turnOnMethodFlg = false;
                    backupFarmulas[i - 1, j - 1] = formulas[i, j];
                    string tmpFormula = "";
                    if ( formulas[i, j] != null )
                    {
                        tmpFormula = formulas[i, j].ToString( );
                    }
                    if ( tmpFormula.Length == 0 )
                    {
                        if ( formulaRange1.Cells[i, j].Value == null )
                        {
                            turnOnMethodFlg = true;
                        }
                    }
                    else
                    {
                        if ( !tmpFormula.Substring( 0, 1 ).Equals( "=" ) )
                        {
                            turnOnMethodFlg = true;
                        }
                    }
                    ParamCalMethod paramCalMethod = new ParamCalMethod();
                    paramCalMethodList[i-1, j-1] = paramCalMethod;
                    // Column E (j == 1) is the input itself. It gets a ParamCalMethod but never a
                    // rate.
                    if ( j == 1 )
                    {
                        continue;
                    }
                    if ( turnOnMethodFlg )
                    {
                        paramCalMethod.NeedToCal = true;
                        // The rate is this cell's value divided by the value of the cell to its
                        // left. With E = 10 and F = 20, F gets rate 2 at index 1. A zero left cell
                        // gives rate 1, and a blank cell converts to 0.
                        double deno = Convert.ToDouble( (object)formulaRange1.Cells[i, j - 1].Value );
                        double nume = Convert.ToDouble( (object)formulaRange1.Cells[i, j].Value );
                        double rate = 1.0;
                        if ( deno != 0 )
                        {
                            rate = nume / deno; 
                        }
                        
                        paramCalMethod.SetRateAt( j - 1, rate );
                    }
                }
            }
            // Covers only column E of the block. Its Value2 is a 1-based 2-D array when several
            // rows are spanned and a single value when start equals end, hence the two branches
            // here and in the loop.
            Range formulaRange2 = sht.Range[sht.Cells[inputRange1a6NoStartRow, 5], sht.Cells[inputRange1a6NoEndRow, 5]];


            object[,] inputRange2 = null;
            double inputValue2 = 0;
            if ( inputRange1a6NoStartRow != inputRange1a6NoEndRow )
            {
                inputRange2 = formulaRange2.Value2;
            }
            else
            {
                inputValue2 = formulaRange2.Value2;
            }
            Stopwatch simStartTime = new Stopwatch();
            simStartTime.Start();

            // The label is refreshed once every sampleDataCnt/100 samples, but never more often
            // than every 100. For example, 50000 samples refresh every 500, and 5000 samples every
            // 100.
            int simProcUiCallRes = sampleDataCnt / 100;
            if ( simProcUiCallRes < 100 ) simProcUiCallRes = 100;

            for ( int i = 0; i < sampleCnt; i++ )
            {
                if (cntGoingToRefresh == 0)
                {
                    lblInfo.Text = strMessage+ "評価項目計算中．．．(" + i.ToString( ) + "/" +
                     sampleCnt.ToString( ) + ")";
                }

                for (int j = 0; j < inputs.Count; j++)
                {
                    if ( inputRange1a6NoStartRow != inputRange1a6NoEndRow )
                    {
                        // Each input's sample goes into its offset row of the in-memory column-E
                        // array. The sheet itself is written once per sample, after all inputs are
                        // placed.
                        inputRange2[inputRowNoaList[j], 1] = inputs[j].Value[i];
                    }
                    else
                    {
                        inputValue2 = inputs[j].Value[i];
                    }
                    int calRowNo = inputRowNoaList[j];
                    // Index 1 is column F. The dependent chain is rewritten only when F is a
                    // constant or blank cell.
                    if ( paramCalMethodList[calRowNo - 1,1].NeedToCal )
                    {
                        int targetRowNo = inputRange1a6NoStartRow + calRowNo - 1;
                        Range formulaRange = sht.Range[sht.Cells[targetRowNo, 6], sht.Cells[targetRowNo, 9]];

                        object[,] backupValue = formulaRange.Formula;
                        double backupValue1 = inputs[j].Value[i];
                        // Walks F..I (k = 1..4, matching the indexes used by SetRateAt). Each
                        // derived cell becomes the running value times its rate. With input 12 and
                        // rates F = 2 and G = 1.5, F gets 24 and G gets 36. A formula cell is kept
                        // as it is, and its current value becomes the base for the next column.
                        for ( int k = 1; k <= 4; k++ )
                        {
                            if ( paramCalMethodList[calRowNo - 1, k].NeedToCal )
                            {
                                backupValue1 = backupValue1 * paramCalMethodList[calRowNo - 1, k].GetrateAt( k );
                                backupValue[1, k] = backupValue1;
                            }
                            else
                            {
                                // This value is read before this sample's column-E values are
                                // written, which happens after the inputs loop.
                                backupValue1 = Convert.ToDouble( (object)formulaRange.Cells[1, k].Value2 );
                            }
                        }
                        // Writing the Formula array puts back formula text unchanged and turns
                        // derived entries into constants.
                        formulaRange.Formula = backupValue;
                    }
                }
                if ( inputRange1a6NoStartRow != inputRange1a6NoEndRow )
                {
                    formulaRange2.Value2 = inputRange2;
                }
                else
                {
                    formulaRange2.Value2 = inputValue2;
                }
                for ( int j = 0; j < outputs.Count; j++ )
                {
                    // Every output reads its cell after the sample's inputs are written, adding
                    // one value per sample.
                    outputs[j].addValue( outputs[j].SheetInfo.getCellValueDouble( ) );
                }
                cntGoingToRefresh++;
                if ( cntGoingToRefresh >= simProcUiCallRes ) cntGoingToRefresh = 0;

            }
            
            for ( int i = 1; i <= formulaRange1.Rows.Count; i++ )
            {
                for ( int j = 1; j <= formulaRange1.Columns.Count; j++ )
                {
                    formulaRange1.Cells[i, j].Formula = backupFarmulas[i - 1, j - 1];
                }
            }
            
            app.EnableRefresh(true);
            lblInfo.Text = strMessage+ "評価項目計算中．．．(" +
                sampleCnt.ToString( ) + "/" + sampleCnt.ToString( ) + ")";

            simStartTime.Stop();
            // The elapsed time covers the sampling loop and the restore, not the random
            // generation, which ran before the stopwatch started.
            string str = "計算処理時間: " + simStartTime.ElapsedMilliseconds.ToString() + " ms";
            System.Console.WriteLine( str );
            System.Windows.Forms.MessageBox.Show( str );
        }

        /// <summary>
        /// 指定したパラメータ分布定義の乱数発生を行う。
        /// </summary>
        /// <param name="param"></param>
        /// <param name="cnt"></param>
        /// <returns></returns>
        private double[] generateInpData(IfParamDistri param, int cnt)
        {
            // The factory chooses a generator from the distribution definition. Any exception from
            // getDataList is rethrown as AppException, with the original as inner exception and
            // the distribution type named in the message.
            IfDataGenerator gen = GeneratorFactory.getGeneratorInstance(param);
            double[] dat = null;
            try
            {
                dat =  gen.getDataList(cnt);
            }
            catch (Exception e)
            {
                throw new AppException("" + param.getDistriType() + "の乱数発生中でエラーが発生しました。", e);
            }
            return dat;
        }

        /// <summary>
        /// A6_No値に対するExcelワークシート上の行番号を取得する
        /// </summary>
        /// <param name="itemNo"></param>
        /// <param name="sht"></param>
        /// <returns></returns>
        private int GetRowNoByA6No(int itemNo, Worksheet sht)
        {
            // Returns the first row, starting at row 4, whose column B value parses as an integer
            // equal to itemNo. For example, B7 holding "12" with itemNo 12 returns 7. Non-numeric
            // and empty cells are skipped, and -1 means no match.
            int rowIdx = -1;
            int itemData = 0;
            int i = sht.UsedRange.Rows.Count;
            // Column B is read in one call up to the used-range row count, and the array is
            // indexed 1-based like the sheet rows.
            object[,] backupValues = sht.get_Range(sht.Cells[1, 2], sht.Cells[i, 2]).Value2;
            for ( int j = 4; j <= i && rowIdx < 0; j++ )
            {
                if ( backupValues[j, 1] != null )
                {
                    if (int.TryParse(backupValues[j, 1].ToString(), out itemData))
                    {
                        if (itemData == itemNo)
                        {
                            rowIdx = j;
                        }
                    }
                }
            }
            return rowIdx;
        }

        /// <summary>
        /// 値複製 
        /// </summary>
        /// <param name="param"></param>
        /// <param name="sht"></param>
        /// <param name="rng"></param>
        private void CopyParam(A6Param param, Worksheet sht, Range rng)
        {
            // The row is looked up only when not yet resolved (negative).
            if (param.A6NoRow < 0)
            {
                param.A6NoRow = GetRowNoByA6No(param.A6No, sht);
            }
            List<double> values = null;
            // Only IsKeyInputedValue == 1 selects the keyed-in list; any other value uses
            // GetValues. Only the first element is written, and an empty list throws
            // ArgumentOutOfRangeException.
            if (param.IsKeyInputedValue == 1)
            {
                values = param.GetKeyInValues();
            }
            else
            {
                values = param.GetValues();
            }
            rng.Value2 = values[0];
        }

        /// <summary>
        /// 指定したシミュレーション名、プロジェクト名のモンテカルロ条件（基本）情報を取得する。
        /// </summary>
        /// <param name="projName"></param>
        /// <param name="simName"></param>
        /// <returns></returns>
        public List<McResultInfo> GetMcResultBaseInfo(string projName, string simName)
        {
            // Passes null for the condition name, where LoadMcParam passes a specific name.
            McExecMitenix mcExecMitenix = (McExecMitenix)this.CreateMitenixInstance(typeof(McExecMitenix));
            this.BeginTransaction();
            List<McResultInfo> res = mcExecMitenix.GetMcResultBaseInfo(projName, simName, null);
            this.EndTransaction();
            return res;
        }

        /// <summary>
        /// モンテカルロのシミュレーション結果を保存する
        /// 同じ名称のものがある場合は、削除して上書き保存する
        /// </summary>
        /// <param name="projName">プロジェクト名</param>
        /// <param name="simName">シミュレーション名</param>
        /// <param name="mcName">条件名</param>
        /// <param name="mcCmt">コメント</param>
        /// <param name="evalItems">シミュレーション定義</param>
        /// <param name="sampleCnt">サンプリング数</param>
        /// <returns></returns>
        public bool SaveMcResult(string projName, string simName, string mcName, string mcCmt, EvalItems evalItems, int sampleCnt)
        {
            // The delete and the save share one BeginTransaction/EndTransaction pair, so a result
            // with the same project, simulation and condition name is replaced rather than
            // duplicated.
            McExecMitenix mcExecMitenix = (McExecMitenix)this.CreateMitenixInstance(typeof(McExecMitenix));
            this.BeginTransaction();
            mcExecMitenix.DeleteMcResult(projName, simName, mcName);
            bool res = mcExecMitenix.SaveMcResult(projName, simName, mcName, mcCmt, evalItems, sampleCnt);
            this.EndTransaction();
            return res;
        }

        /// <summary>
        /// シミュレーション結果を削除する。
        /// </summary>
        /// <param name="projName"></param>
        /// <param name="simName"></param>
        /// <param name="mcName"></param>
        /// <returns></returns>
        public void DeleteMcResult(string projName, string simName, string mcName )
        {
            // Removes the result identified by all three names inside its own transaction.
            McExecMitenix mcExecMitenix = (McExecMitenix)this.CreateMitenixInstance(typeof(McExecMitenix));
            this.BeginTransaction();
            mcExecMitenix.DeleteMcResult(projName, simName, mcName);
            this.EndTransaction();
            return;
        }

        /// <summary>
        /// モンテカルロ結果のシミュレーション設定定義情報を読み込む
        /// </summary>
        /// <param name="projName"></param>
        /// <param name="simName"></param>
        /// <param name="mcName"></param>
        /// <returns></returns>
        public McParam LoadMcParam(string projName, string simName, string mcName)
        {
            // Returns null unless a base record exists and it has at least one input definition
            // and one output definition. Only the first matching record's McKey and sample count
            // are used.
            McExecMitenix mcExecMitenix = (McExecMitenix)this.CreateMitenixInstance(typeof(McExecMitenix));
            this.BeginTransaction();
            McParam rsltMcParam = null;
            List<McResultInfo> rsltMcResultInfoList = mcExecMitenix.GetMcResultBaseInfo(projName, simName, mcName);
            if (rsltMcResultInfoList.Count > 0)
            {
                List<DistriParamDef> rsltDistriParamDefList = mcExecMitenix.GetInputInfo(rsltMcResultInfoList[0].McKey);
                List<McSimOutputDef> rsltMcSimOutputDefList = mcExecMitenix.GetOutputInfo(rsltMcResultInfoList[0].McKey);
                if (rsltDistriParamDefList.Count > 0 && rsltMcSimOutputDefList.Count > 0)
                {
                    rsltMcParam = new McParam(projName,simName);
                    rsltMcParam.ParameterName = mcName;
                    rsltMcParam.SampleCount = rsltMcResultInfoList[0].SamplesCount;
                    for (int i = 0; i < rsltDistriParamDefList.Count; i++)
                    {
                        rsltMcParam.AddParamDefinition(rsltDistriParamDefList[i]);
                    }
                    for (int i = 0; i < rsltMcSimOutputDefList.Count; i++)
                    {
                        rsltMcParam.AddOutputDefinition(rsltMcSimOutputDefList[i]);
                    }
                }
            }
            this.EndTransaction();
            return rsltMcParam;
        }

    }
}
