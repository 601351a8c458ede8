/*
 * Writes a simulation sheet to the database in layers and reads sheet keys back. SaveSheetContents
 * is the entry point. It calls SaveSheetInfo to update or insert the sheet header row; that method
 * then looks up the sheet key with GetSheetKey and rebuilds the row and column definitions through
 * SaveSheetRowColDef. Only with a positive key does SaveSheetContents go on to write each cell.
 * Every write is a named statement run through ExecuteUpdate with a list of SqlParam, and the
 * choice between update and insert is made from the affected-row count. Cell writing stops at the
 * first cell whose write affects no rows or throws, and the method then returns false.
 */
using System;
using System.Collections.Generic;
using MelbeNor.dao;
using SOLDEVIA.Dao;
using SOLDEVIA.Dto;
using MelbeNor.beans;
using System.Data;
using MelbeNor.constant;
using MelbeNor.utils;


namespace MelbeNor.dao {
    /// <summary>
    /// シミュレーション結果の保存DAO
    /// </summary>
    public class SimResultDao : BaseDao {


        /// <summary>
        /// シミュレーションシートの行列定義の保存
        /// </summary>
        /// <param name="shtKey">シートKEY</param>
        /// <param name="shtContent">シート情報</param>
        private void SaveSheetRowColDef(int shtKey , SheetContent shtContent) {

            // Deletes every stored definition for this sheet key first, so the inserts below
            // rebuild the whole set rather than merging with old rows.
            List<SqlParam> paramList = new List<SqlParam>();
            paramList.Add(new SqlParam("SHT_KEY", shtKey.ToString(), "N", true));
            ExecuteUpdate("del_sim_sht_col_row_def", paramList);

            // Rows are sparse: only hidden rows get a record, each marked visible "0" with the
            // plain value type. A visible row leaves no record.
            for (int row = 0; row < shtContent.MaxRowNo; row++) {
                // 非表示の行のみ登録
                if (shtContent.IsHiddenRow(row)) {
                    paramList = new List<SqlParam>();
                    paramList.Add(new SqlParam("SHT_KEY", shtKey.ToString(), "N", true));
                    paramList.Add(new SqlParam("C_R_TYPE", "R", "S", true));
                    paramList.Add(new SqlParam("C_R_NO", row.ToString(), "N", true));
                    paramList.Add(new SqlParam("VISABLE", "0", "S", true));
                    paramList.Add(new SqlParam("DATA_TYPE", CellContent.TYPE_VALUE, "S", true));
                    ExecuteUpdate("insert_sim_sht_col_row_def", paramList);
                }
            }
            // Columns are dense: every column from 0 to MaxColNo-1 gets a record carrying its
            // visibility and data type.
            for (int col = 0; col < shtContent.MaxColNo; col++) {
                paramList = new List<SqlParam>();
                paramList.Add(new SqlParam("SHT_KEY", shtKey.ToString(), "N", true));
                paramList.Add(new SqlParam("C_R_TYPE", "C", "S", true));
                paramList.Add(new SqlParam("C_R_NO", col.ToString(), "N", true));
                if (shtContent.IsHiddenCol(col)) {
                    paramList.Add(new SqlParam("VISABLE", "0", "S", true));
                } else {
                    paramList.Add(new SqlParam("VISABLE", "1", "S", true));
                }
                // A column that is both a checkbox and a combo column is stored as a checkbox,
                // because that test runs first.
                if (shtContent.IsCheckBoxCol(col)) {
                    paramList.Add(new SqlParam("DATA_TYPE", CellContent.TYPE_CHECKBOX, "S", true));
                } else if (shtContent.IsCombboxCol(col)) {
                    paramList.Add(new SqlParam("DATA_TYPE", CellContent.TYPE_COMBBOX, "S", true));
                } else {
                    paramList.Add(new SqlParam("DATA_TYPE", CellContent.TYPE_VALUE, "S", true));
                }
                ExecuteUpdate("insert_sim_sht_col_row_def", paramList);
            }
        }

        /// <summary>
        /// シミュレーションシートのシート情報の保存
        /// </summary>
        private int SaveSheetInfo(
                CommonConst.REG_MODE mode, int pjKey, string simName, SheetContent shtContent,
                        int dispSeq, string shtType) {

            // One parameter list serves both the update and the insert statement.
            List<SqlParam> paramList = new List<SqlParam>();
            paramList.Add(new SqlParam("PROJ_KEY", pjKey.ToString(), "N", true));
            paramList.Add(new SqlParam("SIM_NAME", simName, "S", true));
            paramList.Add(new SqlParam("SHT_ID", shtContent.SheetId, "S", true));
            paramList.Add(new SqlParam("DISP_SEQ", dispSeq.ToString(), "N", true));
            paramList.Add(new SqlParam("MAX_ROW", shtContent.MaxRowNo.ToString(), "N", true));
            paramList.Add(new SqlParam("MAX_COL", shtContent.MaxColNo.ToString(), "N", true));
            paramList.Add(new SqlParam("SHT_TYPE", shtType, "S", true));

            // Stays 0 when mode is INSERT, which forces the insert below.
            int resultInfo = 0;
            // 更新
            if (mode == CommonConst.REG_MODE.UPDATE ||
                mode == CommonConst.REG_MODE.REGISTER) {
                // UPDATE and REGISTER try an update first and keep its affected-row count.
                resultInfo = ExecuteUpdate("upd_sim_sht_info", paramList);
            }
            // 見つからない場合は新規登録
            if (resultInfo == 0 ||
                mode == CommonConst.REG_MODE.INSERT) {
                // The insert runs whenever the update touched no rows. For example, REGISTER on a
                // sheet not yet stored gets 0 from the update and then inserts. A mode other than
                // UPDATE, REGISTER or INSERT also leaves the count at 0 and reaches the insert.
                resultInfo = ExecuteUpdate("insert_sim_sht_info", paramList);
            }
            // -1 signals that neither statement affected a row; SaveSheetContents treats any key
            // of 0 or less as failure.
            int shtKey = -1;
            if (resultInfo > 0) {
                // The key is re-read by project key, simulation name and sheet ID rather than
                // taken from the insert, and the row and column definitions are then rewritten
                // under it.
                shtKey = GetSheetKey(pjKey, simName, shtContent.SheetId);
                SaveSheetRowColDef(shtKey, shtContent);
            }
            return shtKey;
        }

        /// <summary>
        /// シミュレーションシートのセル情報の保存
        /// </summary>
        public bool SaveSheetContents(
                CommonConst.REG_MODE mode, int pjKey, string simName, SheetContent shtContent,
                        int dispSeq, string shtType) {

            // The header and definitions are saved before any cell, and a failed header save
            // returns false without touching cells.
            int shtKey = SaveSheetInfo(mode, pjKey, simName, shtContent, dispSeq, shtType);
            if (shtKey <= 0) {
                return false;
            }

            List<CellContent> allContentList = shtContent.GetContents();
            bool rtVal = true;
            // The loop ends as soon as one cell fails, so later cells are not attempted.
            for (int i = 0; i < allContentList.Count && rtVal != false; i++) {
                CellContent content = allContentList[i];

                List<SqlParam> paramList = new List<SqlParam>();
                paramList.Add(new SqlParam("SHT_KEY", shtKey.ToString(), "N", true));
                paramList.Add(new SqlParam("ROW_NO", content.getRowNo().ToString(), "N", true));
                paramList.Add(new SqlParam("COL_NO", content.getColNo().ToString(), "N", true));
                paramList.Add(new SqlParam("CELL_TYPE", content.getContextType(), "S", false));
                paramList.Add(new SqlParam("CTRL_ID", content.CellId, "S", false));
                paramList.Add(new SqlParam("CELL_VALUE", content.getContext(), "S", false));
                List<string> descList = content.GetDescription();
                string desc = "";
                // Descriptions are joined with "/". For example, ["a","b","c"] gives "a/b/c", and
                // an empty list gives "". An empty first entry is not followed by a leading slash,
                // because desc is still empty when the next entry arrives: ["", "b"] gives "b".
                for (int j = 0; j < descList.Count; j++) {
                    if (desc.Length == 0) {
                        desc = descList[j];
                    } else {
                        desc = desc + "/" + descList[j];
                    }
                }
                paramList.Add(new SqlParam("DESCRIPTION", desc, "S", false));
                paramList.Add(new SqlParam("FMT", content.Format, "S", false));

                // 有効フラグ
                bool isEnabled = content.isWritable;
                // The writable flag is stored as the string "1" or "0".
                if (isEnabled) {
                    paramList.Add(new SqlParam("ENABLE", "1", "S", true));
                } else {
                    paramList.Add(new SqlParam("ENABLE", "0", "S", true));
                }

                //背景色
                int backColor = content.getCellBackColor().ToArgb();
                paramList.Add(new SqlParam("BACK_CLR", backColor.ToString(), "N", true));
                int foreColor = content.getCellTextColor().ToArgb();
                paramList.Add(new SqlParam("FORE_CLR", foreColor.ToString(), "N", true));

                // 罫線
                paramList.Add(new SqlParam("BRD_TOP_STY",
                        content.BorderTop.Style.ToString(), "N", true));
                // Each border side stores its style as text and its color as an ARGB integer, in
                // the same order for top, bottom, left and right.
                paramList.Add(new SqlParam("BRD_TOP_CLR",
                        content.BorderTop.Color.ToArgb().ToString(), "N", true));
                paramList.Add(new SqlParam("BRD_BTM_STY",
                        content.BorderBottom.Style.ToString(), "N", true));
                paramList.Add(new SqlParam("BRD_BTM_CLR",
                        content.BorderBottom.Color.ToArgb().ToString(), "N", true));
                paramList.Add(new SqlParam("BRD_LFT_STY",
                        content.BorderLeft.Style.ToString(), "N", true));
                paramList.Add(new SqlParam("BRD_LFT_CLR",
                        content.BorderLeft.Color.ToArgb().ToString(), "N", true));
                paramList.Add(new SqlParam("BRD_RGT_STY",
                        content.BorderRight.Style.ToString(), "N", true));
                paramList.Add(new SqlParam("BRD_RGT_CLR",
                        content.BorderRight.Color.ToArgb().ToString(), "N", true));

                // フォント
                paramList.Add(new SqlParam("FONT_FAMILY_NAME",
                        content.Font.FamilyName, "S", false));
                // Font family and name are passed with the same false flag as the other optional
                // text fields.
                paramList.Add(new SqlParam("FONT_NAME",
                        content.Font.Name, "S", false));
                paramList.Add(new SqlParam("FONT_SIZE",
                        content.Font.Size.ToString(), "N", true));
                paramList.Add(new SqlParam("FONT_BOLD",
                        content.Font.BoldString, "S", true));
                paramList.Add(new SqlParam("FONT_ITALIC",
                        content.Font.ItalicString, "S", true));

                int resultInfo = 0;
                // The same update-then-insert rule as the header save is applied per cell.
                try {
                    // 更新
                    if (mode == CommonConst.REG_MODE.UPDATE ||
                        mode == CommonConst.REG_MODE.REGISTER) {
                        resultInfo = ExecuteUpdate("upd_sim_sht_cell", paramList);
                    }
                    // 見つからない場合は新規登録
                    if (resultInfo == 0 ||
                        mode == CommonConst.REG_MODE.INSERT) {
                        resultInfo = ExecuteUpdate("insert_sim_sht_cell", paramList);
                    }
                } catch (Exception) {
                    // Any exception from either statement counts as zero affected rows, which ends
                    // the loop with false instead of propagating.
                    resultInfo = 0;
                }
                if (resultInfo == 0) {
                    rtVal = false;
                }
            }

            return rtVal;
        }

        /// <summary>
        /// シートKEYの取得
        /// </summary>
        public int GetSheetKey(int pjKey, string simName, string shtId) {

            // Stays -1 when no row matches.
            int shtKey = -1;
            List<SqlParam> paramList = new List<SqlParam>();
            paramList.Add(new SqlParam("PROJ_KEY", pjKey.ToString(), "N", true));
            paramList.Add(new SqlParam("SIM_NAME", simName, "S", true));
            paramList.Add(new SqlParam("SHT_ID", shtId, "S", true));

            DataTable rtnDt = (DataTable)ExecuteQuery("get_sim_sht_key", paramList);
            // 取得データが0件の場合はデフォルトをセット
            if (rtnDt.Rows.Count > 0) {
                DataRow row = rtnDt.Rows[0];
                // Only the first returned row is used if several match; SHT_KEY is unboxed
                // directly as int.
                shtKey = (int)row["SHT_KEY"];
            }
            return shtKey;
        }

        /// <summary>
        /// シートKEYの一覧取得
        /// </summary>
        public int[] ListupSheetKeys(int pjKey, string simName) {

            List<SqlParam> paramList = new List<SqlParam>();
            paramList.Add(new SqlParam("PROJ_KEY", pjKey.ToString(), "N", true));
            paramList.Add(new SqlParam("SIM_NAME", simName, "S", true));

            // Uses the same statement name as GetSheetKey but without SHT_ID. The array has one
            // entry per returned row and is empty when none match.
            DataTable rtnDt = (DataTable)ExecuteQuery("get_sim_sht_key", paramList);
            int[] keys = new int[rtnDt.Rows.Count];
            for (int i = 0; i < rtnDt.Rows.Count; i++) {
                DataRow row = rtnDt.Rows[i];
                keys[i] = (int)row["SHT_KEY"];
            }
            return keys;
        }
    }
}
