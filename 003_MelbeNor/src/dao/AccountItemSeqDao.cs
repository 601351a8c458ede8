/*
 * Caches per-project display sequence numbers and user-entered item names, plus one master
 * sequence table, all keyed as "itemCd/subCd". Each of the three getters first calls LoadSeq when
 * the master map is empty or the requested project differs from the cached one. LoadSeq replaces
 * the project maps from "get_proj_item_seq" and fills the master map from "get_master_item_seq"
 * only while it is still empty. GetItemSeq falls back from project to master to 0, GetProjItemSeq
 * returns -1 when the project lacks the key, and GetProjItemUserName returns "".
 */
using System;
using System.Collections.Generic;
using System.Data;

using SOLDEVIA.Dao;
using SOLDEVIA.Dto;

namespace MelbeNor.dao
{
    public class AccountItemSeqDao :BaseDao
    {

        /// <summary>
        /// Master sequence per "ITEM_CD/SUBSID"; filled once per instance and never cleared, so
        /// later project switches reuse it. If the master query returns no rows, it stays empty and
        /// every getter call reloads.
        /// </summary>
        private Dictionary<string, int> _mstItemSeq=new Dictionary<string,int>();
        /// <summary>
        /// Project registration order per "ITEM_CD/SUB_CD"; cleared and refilled whenever the
        /// cached project changes.
        /// </summary>
        private Dictionary<string, int> _projItemSeq = new Dictionary<string, int>();
        private Dictionary<string, string> _projItemUserNames = new Dictionary<string, string>();
        /// <summary>
        /// Project whose rows are now cached. It starts at 0, so the first call also relies on the
        /// empty master map to force a load.
        /// </summary>
        private int _currProjKey;

        /// <summary>
        /// 期間(決算期)に対する項目IDを取得する。
        /// 基礎情報データを作成する際、表示順は基礎情報登録画面での登録順を
        /// 優先させているため、プロジェクト毎に登録順を表すデータを表示順リストを
        /// 作成し、プロジェクトに該当する順番データが無い場合にマスターの項番を付与する。
        /// </summary>
        /// <param name="projKey">プロジェクトキー</param>
        /// <param name="itemCd">科目コード</param>
        /// <param name="subCd">補足科目コード</param>
        /// <returns>表示項番</returns>
        public int GetItemSeq(int projKey, string itemCd,string subCd)
        {
            //プロジェクト項目名リストが未取得の時は、取得する
            if (_mstItemSeq.Count == 0 || _currProjKey != projKey) {
                _currProjKey = projKey;
                LoadSeq(projKey);
            }
            // Example: with project "100/01"=5 and master "100/01"=12 the result is 5; with only
            // master 12 it is 12; with neither it is 0.
            int itemSeq=0;
            // Must match the key format built in LoadSeq; itemCd "100" and subCd "01" give
            // "100/01", and a null subCd concatenates as empty, giving "100/".
            string key = itemCd +"/"+ subCd;
            if (_projItemSeq.ContainsKey(key)) {
                itemSeq = _projItemSeq[key]; //プロジェクト項目があった場合、その項番を使用する
            }
            else if (_mstItemSeq.ContainsKey(key)) {
                itemSeq = _mstItemSeq[key]; //プロジェクトに項番が入っていない場合は、マスターより取得した項番を使用する
            }
            return itemSeq;
        }
        /// <summary>
        /// 期間(決算期)に対する項目IDを取得する。
        /// プロジェクトに無い場合は、-1を返す。
        /// </summary>
        /// <param name="projKey">プロジェクトキー</param>
        /// <param name="itemCd">科目コード</param>
        /// <param name="subCd">補足科目コード</param>
        /// <returns>表示項番</returns>
        public int GetProjItemSeq(int projKey, string itemCd, string subCd) {
            //プロジェクト項目名リストが未取得の時は、取得する
            if (_mstItemSeq.Count == 0 || _currProjKey != projKey) {
                _currProjKey = projKey;
                LoadSeq(projKey);
            }
            // Unlike GetItemSeq there is no master fallback, so -1 marks a key the project does
            // not hold.
            int itemSeq = -1;
            string key = itemCd + "/" + subCd;
            if (_projItemSeq.ContainsKey(key)) {
                itemSeq = _projItemSeq[key]; //プロジェクト項目があった場合、その項番を使用する
            }
            return itemSeq;
        }
        /// <summary>
        /// 期間(決算期)に対する項目名称を取得する。
        /// プロジェクトに無い場合は、空文字を返す。
        /// </summary>
        /// <param name="projKey">プロジェクトキー</param>
        /// <param name="itemCd">科目コード</param>
        /// <param name="subCd">補足科目コード</param>
        /// <returns>項目名称</returns>
        public string GetProjItemUserName(int projKey, string itemCd, string subCd) {
            //プロジェクト項目名リストが未取得の時は、取得する
            if (_mstItemSeq.Count == 0 || _currProjKey != projKey) {
                _currProjKey = projKey;
                LoadSeq(projKey);
            }
            // Also "" when the project row exists but its ITEM_USER_NAME was DBNull, so the two
            // cases cannot be told apart.
            string itemUserName="";
            string key = itemCd + "/" + subCd;
            if (_projItemUserNames.ContainsKey(key)) {
                itemUserName = _projItemUserNames[key]; //プロジェクト項目があった場合、その項目名称を使用する
            }
            return itemUserName;
        }

        /// <summary>
        /// プロジェクト毎の期の科目項目リストとマスタの科目項目リストを取得する。
        /// </summary>
        private void LoadSeq(int projKey) {

            // Cleared first so that keys from the previously cached project do not survive into
            // the new one.
            _projItemSeq.Clear();
            _projItemUserNames.Clear();
            List<SqlParam> sqlparams = new List<SqlParam>();
            sqlparams.Add(new SqlParam("PROJ_KEY", projKey.ToString(), "N", true));
            DataTable dt = (DataTable)ExecuteQuery("get_proj_item_seq", sqlparams);
            for (int i = 0; i < dt.Rows.Count; i++) {
                // Direct casts assume ITEM_CD and SUB_CD are non-null strings; a DBNull there
                // throws InvalidCastException.
                string key = (string)dt.Rows[i]["ITEM_CD"] + "/" + (string)dt.Rows[i]["SUB_CD"];
                int reg = (int)dt.Rows[i]["REG_SEQ"];
                string subName = "";
                if(dt.Rows[i]["ITEM_USER_NAME"] is DBNull){
                    subName = "";
                }
                else{
                    subName = (string)dt.Rows[i]["ITEM_USER_NAME"];
                }
                // Indexer assignment, so a duplicate key in the result set keeps the last row's
                // values instead of throwing.
                _projItemSeq[key] = reg;
                _projItemUserNames[key] = subName;
            }
            dt = null;

            //マスターの項目リストが未取得の時は、合わせて取得する
            //（基礎情報データ作成処理で登録順がデータ有る場合は、上記のプロジェクトの
            // 登録順を優先するため、下記の項番は使用しない
            //　ない場合に登録順を疑似的に作成する時に使用する）
            if (_mstItemSeq.Count == 0) {
                
                sqlparams = new List<SqlParam>();
                dt = (DataTable)ExecuteQuery("get_master_item_seq", sqlparams);
                for (int i = 0; i < dt.Rows.Count; i++) {
                    // The master query names the sub-code column SUBSID, not SUB_CD, but the key
                    // format is the same.
                    string key = (string)dt.Rows[i]["ITEM_CD"] + "/" + (string)dt.Rows[i]["SUBSID"];
                    int sortSeq = 0;
                    // A null SORT_SEQ is stored as 0, which GetItemSeq returns exactly as if the
                    // key were not found.
                    if (!(dt.Rows[i]["SORT_SEQ"] is DBNull)) {
                        sortSeq = (int)dt.Rows[i]["SORT_SEQ"];
                    }
                    _mstItemSeq[key] = sortSeq;
                }
            }
        }
    }
}
