/*
 * Provides the application-layer operations behind an amount-modification screen: loading a
 * project's modification items for a period, loading a single item, checking the entered rows, and
 * saving changes. Each database-facing method creates an AmountMdyMitenix through the base class,
 * opens a transaction, hands the work to that object, and then closes the transaction.
 * CheckInputData runs purely in memory and also fills blank comments with "-".
 */
using System;
using System.Collections.Generic;
using MelbeNor.mitenix;
using SOLDEVIA.AppLogic;
using MelbeNor.utils;
using MelbeNor.beans;

namespace MelbeNor.app
{
    class AmountMdyApp : BaseAppLogic
    {
        #region auto code
        public override string Execute(object o, string s)
        {return "";}
        #endregion

        public bool SaveData(AmountMdyInfo mdyInfo,AmountMdyInfo delData)
        {
            bool ret = true;
            // The commit happens only when the data-layer save returns true; a false result rolls
            // back every write made for both mdyInfo and delData in this transaction.
            AmountMdyMitenix mitenix = (AmountMdyMitenix)base.CreateMitenixInstance(typeof(AmountMdyMitenix));
            base.BeginTransaction();
            ret = mitenix.SaveData(mdyInfo,delData);
            if (ret)
            {
                base.EndTransaction();
            }
            else
            {
                base.RollbackTranscation();
            }
            return ret;
        }

        /// <summary>
        /// Visits every row index below GetCountAll and pairs the GetBebtItemDirect item with the
        /// GetCerditItemDirect item at the same index. Each problem adds one newline-terminated
        /// message, so an empty return means no errors were found.
        /// </summary>
        public string CheckInputData(AmountMdyInfo mdyInfo)
        {
            string errFormatStr = "";
            // Records each RefNo the first time it appears, so only the repeats add a message; for
            // example, RefNos 5, 7, 5 give one duplicate message, on the third row.
            Dictionary<Int32, Int32> idChkDic = new Dictionary<int,int>();
            int cnt = mdyInfo.GetCountAll();
            for (int i = 0; i < cnt; i++)
            {
                ItemInfo item = mdyInfo.GetBebtItemDirect(i);
                if (idChkDic.ContainsKey(item.RefNo))
                {
                    errFormatStr = errFormatStr + "参照番号" + item.RefNo + "は重複定義されています。\n";
                }
                else
                {
                    idChkDic.Add(item.RefNo, item.RefNo);
                }
                if (item.ItemCd.Length == 0)
                {
                    errFormatStr = errFormatStr + "貸方科目に未定義の行があります。データを設定してください。\n";
                }
                // Zero counts as missing, as do negative values.
                if (item.ItemValue <= 0)
                {
                    errFormatStr = errFormatStr + "修正値が未入力の行があります。修正額を入力してください。\n";
                }
                // Blank comments are replaced in place even when errors are reported, so the
                // caller's items are changed by this check.
                if (item.Comment == null || item.Comment.Length == 0)
                {
                    item.Comment = "-";
                }
                if (item.Comment2 == null || item.Comment2.Length == 0)
                {
                    item.Comment2 = "-";
                }
                ItemInfo crItem = mdyInfo.GetCerditItemDirect(i);
                if (crItem.ItemCd.Length == 0)
                {
                    errFormatStr = errFormatStr + "貸方科目に未入力の行があります。データを設定してください。\n";
                }
                if (crItem.Comment.Length == 0)
                {
                    crItem.Comment = "-";
                }
                if (crItem.Comment2.Length == 0)
                {
                    crItem.Comment2 = "-";
                }
            }
            return errFormatStr;
        }

        public ItemInfo GetAmountMdyItemInfo(String pjName, String period, ItemInfo item)
        {
            AmountMdyMitenix mitenix = (AmountMdyMitenix)base.CreateMitenixInstance(typeof(AmountMdyMitenix));
            
            // The read is also wrapped in a transaction and committed with EndTransaction.
            base.BeginTransaction();
            ItemInfo retInfo = mitenix.GetAmountMdyItemInfo(pjName, period, item);
            base.EndTransaction();

            return retInfo;
        }

        public AmountMdyInfo GetAmountMdyItems(String pjName, String period)
        {
            AmountMdyMitenix mitenix = (AmountMdyMitenix)base.CreateMitenixInstance(typeof(AmountMdyMitenix));
            
            base.BeginTransaction();
            AmountMdyInfo info = mitenix.GetProjectMdyInfo(pjName, period);
            base.EndTransaction();

            return info;
        }
        
    }
}
