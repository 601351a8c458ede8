/*
 * Stores and reloads Monte Carlo results through named BaseDao queries. A result header is
 * inserted first, and its key is read back by project, simulation and condition name. That key
 * then selects the input items, with their distribution parameters and drawn values, and the
 * output items, with their computed values. Each child query is keyed by the result key plus
 * ITEM_SEQ_NO, and deletion walks a fixed table list with the same key.
 */
using System;
using System.Collections.Generic;
using System.Data;
using SOLDEVIA.Dao;
using SOLDEVIA.Dto;
using MelbeNor.beans.mc;
using MelbeNor.constant;

namespace MelbeNor.dao {
    /// <summary>
    /// モンテカルロシミュレーション結果の保存・読込DAO
    /// </summary>
    public class McResultDao : BaseDao {

        // 結果キーにぶら下がるテーブル（子テーブルから順に削除）
        private static string[] MC_RESULT_TABLES = {
            "T_MC_VALUE", "T_MC_OUTPUT_ITEM", "T_MC_INPUT_VALUES",
            "T_MC_DISTRI_PARAM", "T_MC_INPUT_ITEM", "T_MC_RESULT" };

        /// <summary>
        /// モンテカルロ結果の基本情報を登録し、採番された結果キーを返す。
        /// </summary>
        /// <returns>結果キー（登録できなかった場合は-1）</returns>
        public int InsertMcResult(string projName, string simName, string mcName, string mcCmt, int sampleCnt) {
            List<SqlParam> paramList = new List<SqlParam>();
            paramList.Add(new SqlParam("PJ_NAME", projName, "S", false));
            paramList.Add(new SqlParam("SIM_NAME", simName, "S", false));
            paramList.Add(new SqlParam("MC_NAME", mcName, "S", false));
            paramList.Add(new SqlParam("CMT", mcCmt, "S", false));
            // The creation time is sent as local time, formatted by the current culture's default
            // pattern.
            paramList.Add(new SqlParam("CRT_DT", DateTime.Now.ToString(), "S", false));
            paramList.Add(new SqlParam("SAMPLE_CNT", sampleCnt.ToString(), "N", true));

            int mcKey = -1;
            // When no row is inserted, the key stays -1 and no lookup is made.
            if (ExecuteInsert("ins_mc_result", paramList) > 0) {
                // 採番されたキーはプロジェクト、シミュレーション名、条件名で読み直す
                mcKey = GetMcResultKey(projName, simName, mcName);
            }
            return mcKey;
        }

        /// <summary>
        /// 指定したプロジェクト、シミュレーション、条件名の結果キーを返す。
        /// </summary>
        /// <returns>結果キー（該当なしの場合は-1）</returns>
        public int GetMcResultKey(string projName, string simName, string mcName) {
            List<SqlParam> paramList = new List<SqlParam>();
            paramList.Add(new SqlParam("PJ_NAME", projName, "S", false));
            paramList.Add(new SqlParam("SIM_NAME", simName, "S", false));
            paramList.Add(new SqlParam("MC_NAME", mcName, "S", false));

            DataTable dt = (DataTable)ExecuteQuery("get_mc_result_key", paramList);
            int mcKey = -1;
            // If several rows match the three names, the key of the first row returned is used.
            if (dt.Rows.Count > 0) {
                // The column is cast straight to int, so the query has to return it as a 32-bit
                // integer.
                mcKey = (int)dt.Rows[0]["MC_RESULT_KEY"];
            }
            return mcKey;
        }

        /// <summary>
        /// 指定した結果キーの結果情報を全テーブルから削除する。
        /// </summary>
        public void DeleteMcResult(int mcKey) {
            // Runs one delete per listed table, in array order, with the same key each time; the
            // table name travels as a parameter to the single statement del_mc_result_data.
            for (int i = 0; i < MC_RESULT_TABLES.Length; i++) {
                List<SqlParam> paramList = new List<SqlParam>();
                paramList.Add(new SqlParam("TABLE_NAME", MC_RESULT_TABLES[i], "N", true));
                paramList.Add(new SqlParam("MC_RESULT_KEY", mcKey.ToString(), "N", true));
                ExecuteDelete("del_mc_result_data", paramList);
            }
        }

        /// <summary>
        /// 指定した結果キーの入力項目（分布定義、パラメータ、乱数値）を返す。
        /// </summary>
        public List<DistriParamDef> GetDistriDefs(int mcKey) {
            List<SqlParam> paramList = new List<SqlParam>();
            paramList.Add(new SqlParam("MC_RESULT_KEY", mcKey.ToString(), "N", true));
            DataTable dt = (DataTable)ExecuteQuery("get_mc_input_items", paramList);

            List<DistriParamDef> defs = new List<DistriParamDef>();
            for (int i = 0; i < dt.Rows.Count; i++) {
                DataRow row = dt.Rows[i];
                DistriParamDef def = new DistriParamDef();
                def.Name = (string)row["ITEM_NAME"];
                def.SheetId = (string)row["SHT_ID"];
                def.RowIndex = (int)row["CELL_ROW_NO"];
                def.ColumnIndex = (int)row["CELL_COL_NO"];
                def.EvalFlag = (string)row["CAL_FLAG"];

                // Both child queries of this item share this list, which holds the result key plus
                // the item's ITEM_SEQ_NO.
                List<SqlParam> itemParams = new List<SqlParam>();
                itemParams.Add(new SqlParam("MC_RESULT_KEY", mcKey.ToString(), "N", true));
                itemParams.Add(new SqlParam("ITEM_SEQ_NO", row["ITEM_SEQ_NO"].ToString(), "N", true));

                // 分布パラメータ
                DataTable prmDt = (DataTable)ExecuteQuery("get_mc_distri_params", itemParams);
                List<CodeNameParam> prms = new List<CodeNameParam>();
                for (int j = 0; j < prmDt.Rows.Count; j++) {
                    // PARAM_VALUE is turned back into text because SetParams takes name/value
                    // strings; ParamExpDistri, for example, parses the first entry with
                    // Double.Parse.
                    prms.Add(new CodeNameParam((string)prmDt.Rows[j]["PARAM_ID"],
                        ((double)prmDt.Rows[j]["PARAM_VALUE"]).ToString()));
                }
                // An unrecognised DISTRI_TYPE yields null, so the loaded parameters are dropped
                // and ParameterValues ends up null.
                IfParamDistri distri = CreateDistri((string)row["DISTRI_TYPE"]);
                if (distri != null) {
                    distri.SetParams(prms);
                }
                def.ParameterValues = distri;

                // 乱数値
                DataTable valDt = (DataTable)ExecuteQuery("get_mc_input_values", itemParams);
                for (int j = 0; j < valDt.Rows.Count; j++) {
                    // Values are appended in the order the query returns them, so DistriDatas must
                    // already be a list on a new DistriParamDef.
                    def.DistriDatas.Add((double)valDt.Rows[j]["DISTRI_VALUE"]);
                }
                defs.Add(def);
            }
            return defs;
        }

        /// <summary>
        /// 指定した結果キーの出力項目と計算結果値を返す。
        /// </summary>
        public List<McSimOutputDef> GetOutputResult(int mcKey) {
            List<SqlParam> paramList = new List<SqlParam>();
            paramList.Add(new SqlParam("MC_RESULT_KEY", mcKey.ToString(), "N", true));
            DataTable dt = (DataTable)ExecuteQuery("get_mc_output_items", paramList);

            List<McSimOutputDef> outDefs = new List<McSimOutputDef>();
            for (int i = 0; i < dt.Rows.Count; i++) {
                DataRow row = dt.Rows[i];
                McSimOutputDef def = new McSimOutputDef((string)row["SHT_ID"],
                    (int)row["CELL_ROW_NO"], (int)row["CELL_COL_NO"], (string)row["ITEM_NAME"]);
                def.DivideCount = (int)row["MERGE_TD"];

                List<SqlParam> itemParams = new List<SqlParam>();
                itemParams.Add(new SqlParam("MC_RESULT_KEY", mcKey.ToString(), "N", true));
                itemParams.Add(new SqlParam("ITEM_SEQ_NO", row["ITEM_SEQ_NO"].ToString(), "N", true));
                DataTable valDt = (DataTable)ExecuteQuery("get_mc_values", itemParams);
                for (int j = 0; j < valDt.Rows.Count; j++) {
                    def.Values.Add((double)valDt.Rows[j]["DISTRI_VALUE"]);
                }
                outDefs.Add(def);
            }
            return outDefs;
        }

        /// <summary>
        /// 分布型の名称（DistriType.Name）から空の分布インスタンスを作る。
        /// </summary>
        private IfParamDistri CreateDistri(string typeName) {
            // Matching is exact and case-sensitive against the DistriType names. The uniform,
            // yes/no, Poisson and exponential types are built with zero arguments, and
            // GetDistriDefs then passes them the stored parameters through SetParams.
            if (typeName.Equals(DistriType.NORMAL.Name)) {
                return new ParamNormalDistri();
            } else if (typeName.Equals(DistriType.TRIANGLE.Name)) {
                return new ParamTriangleDistri();
            } else if (typeName.Equals(DistriType.UNIFY.Name)) {
                return new ParamUnifyDistri(0, 0);
            } else if (typeName.Equals(DistriType.YES_NO.Name)) {
                return new ParamYesNoDistri(0);
            } else if (typeName.Equals(DistriType.POIS.Name)) {
                return new ParamPoisDistri(0);
            } else if (typeName.Equals(DistriType.EXP.Name)) {
                return new ParamExpDistri(0);
            }
            return null;
        }
    }
}
