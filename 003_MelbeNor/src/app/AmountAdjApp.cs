/*
 * Serves the amount-adjustment screen with database reads, a save and an input check.
 * GetProjectAdjItems, GetAdjItemInfo and SaveData each create an AmountAdjMitenix through
 * CreateMitenixInstance, open a transaction with BeginTransaction, delegate to the matching
 * mitenix method and close the transaction. The two reads always end with EndTransaction; SaveData
 * commits only when the mitenix reports success and otherwise rolls back. CheckInputData never
 * touches the database: it gathers error messages for a list of rows and fills blank comments as a
 * side effect.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SOLDEVIA.AppLogic;
using SOLDEVIA.Dto;
using MelbeNor.beans;
using MelbeNor.mitenix;

namespace MelbeNor.app
{
    class AmountAdjApp : BaseAppLogic
    {

        /// <summary>
        /// Type C のアプリケーションであるため、本メソッドは使われません。
        /// </summary>
        /// <param name="o">引数情報</param>
        /// <param name="s">引数情報</param>
        /// <returns></returns>
        public override string Execute(object o, string s) { return ""; }

        /// <summary>
        /// 指定案件、期間に対する追加項目情報を取得します。
        /// </summary>
        /// <param name="pjName">案件名</param>
        /// <param name="period">調整基準期</param>
        /// <returns>追加項目情報リスト</returns>
        public List<ItemInfo> GetProjectAdjItems(string pjName, string period)
        {
            AmountAdjMitenix mitenix = (AmountAdjMitenix)CreateMitenixInstance(typeof(AmountAdjMitenix));

            // BeginTransaction must come before the mitenix call so the query runs inside the
            // transaction that EndTransaction then closes.
            BeginTransaction();

            List<ItemInfo> lst = mitenix.GetProjectMdyInfo(pjName, period);

            EndTransaction();

            return lst;
        }


        /// <summary>
        /// 調整金額情報を取得します。
        /// </summary>
        /// <param name="pjName">案件名</param>
        /// <param name="period">調整基準期</param>
        /// <param name="basicItemInfo">調整情報</param>
        /// <returns>調整金額情報</returns>
        public ItemInfo GetAdjItemInfo(string pjName, string period, ItemInfo basicItemInfo)
        {
            AmountAdjMitenix mitenix = (AmountAdjMitenix)CreateMitenixInstance(typeof(AmountAdjMitenix));

            BeginTransaction();

            ItemInfo result = mitenix.GetAdjItemInfo(pjName, period, basicItemInfo);

            EndTransaction();

            return result;
        }


        /// <summary>
        /// 入力された調整情報を保存します。
        /// </summary>
        /// <param name="pjName">案件名</param>
        /// <param name="adjItemList">調整追加情報</param>
        /// <param name="delData">削除対象として、削除すべき参照番号のリスト</param>
        /// <returns>処理結果（成功時 true、失敗時 false）</returns>
        public bool SaveData(string pjName, List<ItemInfo> adjItemList, List<ItemInfo> delData)
        {
            bool bRet = true;

            AmountAdjMitenix mitenix = (AmountAdjMitenix)CreateMitenixInstance(typeof(AmountAdjMitenix));

            BeginTransaction();

            // The mitenix result alone decides between commit and rollback, and the same flag is
            // returned so the caller can tell whether anything was written.
            bRet = mitenix.SaveData(pjName, adjItemList,delData);

            if (bRet)
            {
                EndTransaction();
            }
            else
            {
                RollbackTranscation();
            }

            return bRet;
        }

        
        /// <summary>
        /// 入力値チェックを行います。
        /// </summary>
        /// <param name="adjInfo">調整追加情報</param>
        /// <returns>チェック結果（エラー文字列）</returns>
        public string CheckInputData(List<ItemInfo> adjInfo)
        {
            string errMsg = "";
            // Records the reference numbers already seen; each repeat adds a duplicate message.
            Dictionary<int, int> tbl = new Dictionary<int, int>();

            // Every row is checked before returning, so one call reports all problems together,
            // one line per problem. For example, two rows with RefNo 5 where the second has an
            // empty ItemCd yield the duplicate message and the missing-item message.
            for (int i = 0, imax = adjInfo.Count; i < imax; i++)
            {
                ItemInfo info = adjInfo[i];
                if (tbl.ContainsKey(info.RefNo))
                {
                    // The first occurrence of a RefNo is recorded and only later occurrences add a
                    // message, so three rows with RefNo 3 produce two messages.
                    errMsg += ("参照番号" +info.RefNo + "は重複入力されています。\n");
                }
                else
                {
                    tbl.Add(info.RefNo, info.RefNo);
                }
                if (info.ItemCd.Length == 0)
                {
                    errMsg += "調整対象科目に未入力の行があります。科目を" +
                        "選択してください。\n";
                }
                // Blank comments are not errors; they are replaced by "-" in the caller's own
                // ItemInfo objects, and this happens even when other errors are reported.
                if (info.Comment.Length == 0)
                {
                    info.Comment = "-";
                }
                if (info.Comment2.Length == 0)
                {
                    info.Comment2 = "-";
                }
                // The amount is compared exactly with 0, so any nonzero value passes, including
                // negative ones.
                if (info.ItemValue == 0)
                {
                    errMsg += "調整金額欄に0以外の金額を入力してください。\n";
                }
            }

            // An empty string means the rows passed; callers test its Length to decide whether to
            // continue.
            return errMsg;
        }

    }
}
