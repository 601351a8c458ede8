/*
 * Stores and reads Monte Carlo evaluation results through DAOs. SaveMcResult checks that the
 * project exists, then creates a header row through McResultDao. Under that key it writes
 * distributed input items (flag "Y"), candidate input items ("N") and output items, stopping at
 * the first insert that affects zero rows. Each insert helper writes an item row and then its
 * child rows: distribution parameters and sample values for inputs, simulated values for outputs.
 * The read and delete methods look results up by project, simulation and name, or by the result
 * key.
 */
using System.Collections.Generic;
using MelbeNor.beans.mc;
using MelbeNor.dao;
using SOLDEVIA.Dto;
using System.Data;

namespace MelbeNor.mitenix {
    class McExecMitenix:SOLDEVIA.MitenixLogic.Logic.BaseBusinessLogic {
        /// <summary>
        /// EvalItemsに含まれているモンテカルロ評価式の
        /// 入力項目及び出力項目を指定したプロジェクト、シミュレーション、
        /// モンテカルロ評価式（精度検証）名で
        /// テーブルにインサートする。
        /// </summary>
        /// <param name="projName"></param>
        /// <param name="simName"></param>
        /// <param name="mcName"></param>
        /// <param name="evalItems"></param>
        /// <returns>True:成功/False:失敗</returns>
        /// <exception cref="System.Data.DataException"></exception>
        public bool SaveMcResult(string projName, string simName, string mcName, string mcCmt, EvalItems evalItems,int sampleCnt) {

            bool res = true;
            AccountItemDao pjDao =
                (AccountItemDao)CreateDaoInstance(typeof(AccountItemDao));
            int projKey = 0;
            // Returns false for an unknown project name, which ends the save before anything is
            // written.
            res = pjDao.GetProjectKey(projName, out projKey);
            if (!res) {
                //該当プロジェクト名が存在しない場合
                return false;
            }

            McResultDao mcDao =
                (McResultDao)CreateDaoInstance(typeof(McResultDao));

            // Only a positive key counts as a created header row. For a key of 0 or less, no items
            // are written and false is returned.
            int mc_key = mcDao.InsertMcResult(projName, simName, mcName, mcCmt,sampleCnt);

            res = mc_key > 0;
            if (res) {
                List<InputItem> inpItems = evalItems.GetEvalInputItems();
                // One counter spans both input loops, so 3 distributed items and 2 candidates get
                // ITEM_SEQ_NO 0,1,2 and then 3,4.
                int itemSeq = 0; //分布型の入力項目
                // The res check stops each loop at the first failed insert and also skips the
                // following loops.
                for (int itemCnt = 0; itemCnt < inpItems.Count && res!=false; itemCnt++) {
                    res = InsertInputItem(mc_key,itemSeq,inpItems[itemCnt],"Y");
                    itemSeq++;
                }
                // Candidate items are reached by count and index rather than as a list.
                int itemCnt2 = evalItems.getInputCandCount();
                for (int itemCnt = 0; itemCnt < itemCnt2 && res != false;itemCnt++ ) {
                    InputItem inpItem = evalItems.getInputCandItemAt(itemCnt);
                    res = InsertInputItem(mc_key,itemSeq, inpItem,"N");
                    itemSeq++;
                }
                // 結果内容
                List<OutputItem> outItems = evalItems.GetOutputItems();
                for (int itemCnt = 0; itemCnt < outItems.Count && res != false; itemCnt++) {
                    // Outputs use the loop index as ITEM_SEQ_NO, so their numbering starts again
                    // at 0, separate from the input numbering.
                    res = InsertOutputItem(mc_key,itemCnt,outItems[itemCnt]);
                }
            }

            return res;
        }

        /// <summary>
        /// モンテカルロ評価式入力項目をテーブルにインサートする。
        /// </summary>
        /// <param name="seqNo">項目通し番号</param>
        /// <param name="mcKey">モンテカルロ評価式キー</param>
        /// <param name="inpItem">入力項目</param>
        /// <param name="evalFlg">入力候補項目フラグ</param>
        /// <returns>True:成功/Flase:失敗</returns>
        /// <exception cref="System.Data.DataException"></exception>
        private bool InsertInputItem(int mcKey,int seqNo,InputItem inpItem,string evalFlg) {
            // Item row: identifies the item by title and sheet position, together with its
            // distribution type name.
            SimpleSqlExecDao ssDao = (SimpleSqlExecDao)CreateDaoInstance(typeof(SimpleSqlExecDao));
            List<SqlParam> sqlParams = new List<SqlParam>();
            sqlParams.Add(new SqlParam("MC_RESULT_KEY", mcKey.ToString(), "N", true));
            sqlParams.Add(new SqlParam("ITEM_SEQ_NO",seqNo.ToString(), "N", true));
            sqlParams.Add(new SqlParam("ITEM_NAME", inpItem.Title, "S", true));
            sqlParams.Add(new SqlParam("SHT_ID",inpItem.SheetInfo.Sheet.Name, "S", true));
            sqlParams.Add(new SqlParam("CELL_ROW_NO", inpItem.SheetInfo.RowNo.ToString(), "N", true));
            sqlParams.Add(new SqlParam("CELL_COL_NO",inpItem.SheetInfo.ColNo.ToString(), "N", true));
            // "Y" for distributed inputs and "N" for candidates, as passed by SaveMcResult.
            sqlParams.Add(new SqlParam("CAL_FLAG",evalFlg, "S", true)); //分布関数作成時に入力
            sqlParams.Add(new SqlParam("DISTRI_TYPE", inpItem.Parameter.getDistriType().Name, "S", true));

            // ExecUpdate's count is the only success signal here; 0 marks the item as failed.
            int n1 = ssDao.ExecUpdate("ins_mc_input_item", sqlParams);
            bool res = true;

            if (n1 == 0){
                res = false;
            }
            else {
                // パラメータ値の格納
                List<CodeNameParam> param = inpItem.Parameter.GetParamList();
                sqlParams = new List<SqlParam>();
                sqlParams.Add(new SqlParam("MC_RESULT_KEY", mcKey.ToString(), "N", true));
                sqlParams.Add(new SqlParam("ITEM_SEQ_NO",seqNo.ToString(), "N", true));
                // Placeholders reserve slots 2 to 4, which each loop pass overwrites, so the two
                // key parameters are built only once.
                sqlParams.Add(null);
                sqlParams.Add(null);
                sqlParams.Add(null);
                // Parameters are numbered by list position as PARAM_SEQ 0, 1, 2 and so on.
                for (int i = 0; i < param.Count && res != false; i++) {
                    sqlParams[2] = new SqlParam("PARAM_SEQ",i.ToString(), "N", true);
                    sqlParams[3] = new SqlParam("PARAM_ID",param[i].Name, "S", true);
                    sqlParams[4] = new SqlParam("PARAM_VALUE",param[i].Value, "N", true);

                    n1 = ssDao.ExecUpdate("ins_mc_distri_param",sqlParams);
                    if (n1 == 0) res = false;
                }
            }
            // Valueの格納
            if (inpItem.Value != null) {
                sqlParams = new List<SqlParam>();
                for (int i = 0; i < inpItem.Value.Length && res != false; i++) {
                    // The list is rebuilt on each pass, unlike the placeholder reuse used for the
                    // parameters.
                    sqlParams.Clear();
                    sqlParams.Add(new SqlParam("MC_RESULT_KEY", mcKey.ToString(), "N", true));
                    sqlParams.Add(new SqlParam("ITEM_SEQ_NO", seqNo.ToString(), "N", true));
                    sqlParams.Add(new SqlParam("VALUE_SEQ", i.ToString(), "N", true));
                    // The numeric value goes to the DAO as text made by ToString.
                    sqlParams.Add(new SqlParam("DISTRI_VALUE", inpItem.Value[i].ToString(), "N", true));

                    n1 = ssDao.ExecUpdate("ins_mc_input_value",sqlParams);
                    if (n1 == 0)
                        res = false;
                }
            }
            return res;
        }

        /// <summary>
        /// モンテカルロ評価式出力項目をテーブルにインサートする。
        /// </summary>
        /// <param name="seq">項目通し番号</param>
        /// <param name="mcKey">モンテカルロ評価式キー</param>
        /// <param name="outItem">出力項目</param>
        /// <returns>True:成功/False:失敗</returns>
        /// <exception cref="System.Data.DataException"></exception>
        private bool InsertOutputItem(int mcKey,int seq,OutputItem outItem) {
            SimpleSqlExecDao ssDao = (SimpleSqlExecDao)CreateDaoInstance(typeof(SimpleSqlExecDao));
            List<SqlParam> sqlParams = new List<SqlParam>();
            sqlParams.Add(new SqlParam("MC_RESULT_KEY", mcKey.ToString(), "N", true));
            sqlParams.Add(new SqlParam("ITEM_SEQ_NO", seq.ToString(), "N", true));
            sqlParams.Add(new SqlParam("ITEM_NAME", outItem.Title, "S", true));
            sqlParams.Add(new SqlParam("SHT_ID", outItem.SheetInfo.Sheet.Name, "S", true));
            sqlParams.Add(new SqlParam("CELL_ROW_NO", outItem.SheetInfo.RowNo.ToString(), "N", true));
            sqlParams.Add(new SqlParam("CELL_COL_NO", outItem.SheetInfo.ColNo.ToString(), "N", true));
            // The output's DivideCount is stored in the MERGE_TD column.
            sqlParams.Add(new SqlParam("MERGE_TD",outItem.DivideCount.ToString(), "N", true));

            int n1 = ssDao.ExecUpdate("ins_output_item", sqlParams);
            bool res = true;
            if (n1 == 0) {
                res = false;
            }

            // モンテカルロシミュレーション値の格納
            if (res) {
                List<double> values = outItem.Value;
                sqlParams = new List<SqlParam>();
                sqlParams.Add(new SqlParam("MC_RESULT_KEY", mcKey.ToString(), "N", true));
                sqlParams.Add(new SqlParam("ITEM_SEQ_NO", seq.ToString(), "N", true));
                // Same slot reuse as for the parameters: slots 2 and 3 carry VALUE_SEQ and
                // DISTRI_VALUE on each pass.
                sqlParams.Add(null);
                sqlParams.Add(null);
                for (int i = 0; i < values.Count && res != false; i++) {
                    sqlParams[2] = new SqlParam("VALUE_SEQ", i.ToString(), "N", true);
                    sqlParams[3] = new SqlParam("DISTRI_VALUE", values[i].ToString(), "N", true);
                    n1 = ssDao.ExecUpdate("ins_mc_value", sqlParams);
                    if (n1 == 0)
                        res = false;
                }
            }

            return res;
        }
        /// <summary>
        /// テーブルに格納されている指定したプロジェクト名、
        /// シミュレーション名、モンテカルロ評価式(精密検証)名のモンテカルロ結果情報の基礎情報を返す。
        /// </summary>
        /// <param name="simName"></param>
        /// <returns>McResultInfo(モンテカルロ結果情報)</returns>
        /// <exception cref="System.Data.DataException"></exception>
        public List<McResultInfo> GetMcResultBaseInfo(string projName,string simName,string mcName=null) {
            SimpleSqlExecDao ssDao = (SimpleSqlExecDao)CreateDaoInstance(typeof(SimpleSqlExecDao));
            List<SqlParam> sqlParams = new List<SqlParam>();
            sqlParams.Add(new SqlParam("PJ_NAME",projName, "S", true));
            // Simulation and result names are filters added only when non-empty, so only the
            // project-name parameter is always sent.
            if (simName != null && simName.Length > 0) {
                sqlParams.Add(new SqlParam("SIM_NAME", simName, "S", true));
            }
            if (mcName != null && mcName.Length > 0) {
                sqlParams.Add(new SqlParam("MC_NAME",mcName, "S", true));
            }
            DataTable dt = ssDao.ExecSelect("get_mc_sim_result_base_info", sqlParams);
            List<McResultInfo> mcResInfos = new List<McResultInfo>();
            for (int i = 0; i < dt.Rows.Count; i++) {
                DataRow row = dt.Rows[i];
                // Casts assume these columns are non-null with these exact types; a DBNull throws
                // InvalidCastException.
                McResultInfo resInfo=new McResultInfo((string)row["MC_NAME"],(string)row["CMT"],(int)row["MC_RESULT_KEY"]);
                // The creation date is read as a string, not as a DateTime.
                resInfo.CreatedDate = (string)row["CRT_DT"];
                resInfo.SamplesCount = (int)row["SAMPLE_CNT"];
                mcResInfos.Add(resInfo);
            }
            return mcResInfos;
        }
        /// <summary>
        /// 指定した条件でモンテカルロシミュレーション情報を
        /// テーブルから削除する。
        /// </summary>
        /// <param name="projName"></param>
        /// <param name="simName"></param>
        /// <param name="mcName"></param>
        /// <exception cref="System.Data.DataException"></exception>
        public void DeleteMcResult(string projName,string simName,string mcName) {
            AccountItemDao pjDao =
                (AccountItemDao)CreateDaoInstance(typeof(AccountItemDao));
            int projKey = 0;
            // An unknown project name ends the call quietly, with no exception.
            bool res = pjDao.GetProjectKey(projName,out projKey);
            if (!res) {
                //該当プロジェクト名が存在しない場合
                return;
            }

            McResultDao mcDao =
                (McResultDao)CreateDaoInstance(typeof(McResultDao));

            // A key of 0 or less is treated as not found, and nothing is deleted.
            int mc_key = mcDao.GetMcResultKey(projName,simName,mcName);
            if (mc_key <= 0) {
                return;
            }
            mcDao.DeleteMcResult(mc_key);
        }
        /// <summary>
        /// 指定したモンテカルロ評価式（精度検証）結果キーでの入力項目を
        /// パラメータ名及び値を名前、値パラメータを配列に、
        /// 型の名称をDistriParamDefクラスに格納して返す。
        /// </summary>
        /// <param name="mcKey">モンテカルロ評価式（精度検証）結果キー</param>
        /// <returns>List<DistriParamDef></returns>
        /// <exception cref="System.Data.DataException">読込エラー</exception>
        public List<DistriParamDef> GetInputInfo(int mcKey) {
            McResultDao mcDao =
                (McResultDao)CreateDaoInstance(typeof(McResultDao));
            // Builds nothing itself; it hands back the DAO's list for this key.
            List<DistriParamDef> inps = mcDao.GetDistriDefs(mcKey);
            return inps;
        }
        /// <summary>
        /// 指定したモンテカルロ評価式（精度検証）結果キーでの出力結果内容を
        /// List<McSimOutputDef>にして返す。
        /// </summary>
        /// <param name="mcKey">モンテカルロ評価式（精度検証）結果キー</param>
        /// <returns>List<McSimOutputDef></returns>
        /// <exception cref="System.Data.DataException">読込エラー</exception>
        public List<McSimOutputDef> GetOutputInfo(int mcKey) {
            McResultDao mcDao =
                (McResultDao)CreateDaoInstance(typeof(McResultDao));
            // Also returns the DAO's list directly, without further processing.
            List<McSimOutputDef> outResult = mcDao.GetOutputResult(mcKey);
            return outResult;
        }
    }
}
