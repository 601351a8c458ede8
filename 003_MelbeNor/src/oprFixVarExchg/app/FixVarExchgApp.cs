using MelbeNor.app;
using MelbeNor.beans;
using MelbeNor.dao;
using MelbeNor.mitenix;
using MelbeNor.constant;
using SOLDEVIA.Dto;
using SOLDEVIA.Dao;
using MelbeNor.oprFixVarExchg.mitenix;

namespace MelbeNor.oprFixVarExchg.app
{
    /// <summary>
    /// Application-layer entry for converting cost items between variable and fixed; every method
    /// obtains its own business object and brackets the data access in a transaction.
    /// </summary>
    public class FixVarExchgApp : BaseRecombineApl
    {
        /// <summary>
        /// データの保存
        /// </summary>
        /// <param name="recombInfo">変動費固定費変換情報</param>
        /// <param name="delInfo">変動費固定費変換情報(削除)</param>
        /// <returns>処理結果</returns>
        public override bool SaveData( ItemRecombineInfo recombInfo , ItemRecombineInfo delInfo )
        {
            // ビジネスロジックオブジェクトの取得
            FixVarRxchgMitenix mitenix = (FixVarRxchgMitenix)CreateMitenixInstance(typeof(FixVarRxchgMitenix));

            // DBトランザクション処理開始
            base.BeginTransaction();

            bool result;
            try
            {
                //変換変更済のデータがあれば削除する
                mitenix.DeleteFixVarData(delInfo);

                // 変動費固定費変更情報の保存
                result = mitenix.SaveData(recombInfo);
            }
            catch
            {
                // DBロールバック処理
                base.RollbackTranscation();
                throw;
            }

            // 結果によって処理を分ける
            if (result)
            {
                // DBトランザクション処理終了
                base.EndTransaction();
            }
            else
            {
                // DBロールバック処理
                base.RollbackTranscation();
            }

            // When the save reports false, the delete of previously converted rows is rolled back
            // too, so both steps commit together or not at all; an exception thrown by either step
            // rolls the transaction back and is passed on to the caller.
            return result;
        }

        /// <summary>
        /// 入力データのバリエーションチェック
        /// 組替金額が0の行がある場合はエラーメッセージを返す
        /// </summary>
        /// <param name="recombInfo">変動費固定費変換情報</param>
        /// <returns>エラーメッセージ</returns>
        public override string CheckInputData(ItemRecombineInfo recombInfo)
        {
            // An empty string means no error; callers should treat any non-empty result as a
            // validation failure.
            string result = "";

            //0行があった場合はエラーメッセージを設定する
            int count = recombInfo.GetCount();
            // Every row is checked even after a zero is found, but the message is the same for any
            // count of zero rows, so one bad row or many yields one message.
            for (int i = 0; i < count; i++)
            {
                ItemInfo pre;
                ItemInfo post;
                string remarks;
                // Only the converted-to item is checked; the remarks and source item are read but
                // not validated here.
                recombInfo.GetRecombineInfo(i, out remarks, out pre, out post);
                // Exact comparison with zero, so a tiny non-zero amount such as 0.0001 passes.
                if (post.ItemValue == 0)
                {
                    result = "組替金額に0以外の数値を入力してください。";
                }
            }

            return result;
        }

        /// <summary>
        /// プロジェクト、期間で指定されたプロジェクトの組替済の変動費固定費変換情報の取得
        /// </summary>
        /// <param name="pjName">プロジェクト名称</param>
        /// <param name="period">期間</param>
        /// <returns>変動費固定費変換情報</returns>
        public override ItemRecombineInfo GetProjectRecombineItems(string pjName, string period)
        {
            // ビジネスロジックオブジェクトの取得
            FixVarRxchgMitenix mitenix = (FixVarRxchgMitenix)CreateMitenixInstance(typeof(FixVarRxchgMitenix));

            // DBトランザクション処理開始
            base.BeginTransaction();

            // 変動費固定費変更情報の取得
            ItemRecombineInfo recombInfo = mitenix.GetProjectRecombineItems(pjName, period);

            // DBトランザクション処理終了
            base.EndTransaction();

            // The transaction here only wraps a read, so EndTransaction commits nothing the caller
            // changed.
            return recombInfo;
        }

        /// <summary>
        /// 変動費固定費変換元費目の取得
        /// </summary>
        /// <param name="pjName">プロジェクト名称</param>
        /// <param name="period">期間</param>
        /// <param name="itemCd">項目CD</param>
        /// <param name="subCd">項目枝番</param>
        /// <returns>変動費固定費変換情報</returns>
        public override ItemInfo GetSrcItem(string pjName, string period, string itemCd, string subCd)
        {
            // ビジネスロジックオブジェクトの取得
            FixVarRxchgMitenix mitenix = (FixVarRxchgMitenix)CreateMitenixInstance(typeof(FixVarRxchgMitenix));

            // DBトランザクション処理開始
            base.BeginTransaction();

            // 変動費固定費変更情報の取得
            ItemInfo info = mitenix.GetFixVarSrcItem(pjName, period, itemCd, subCd);

            // DBトランザクション処理終了
            base.EndTransaction();

            // Returns whatever the business object gives for this project, period, item code and
            // sub code, including null if it finds none.
            return info;
        }

        /// <summary>
        /// 変動費固定費変換先費目の取得
        /// </summary>
        /// <param name="pjName">プロジェクト名称</param>
        /// <param name="period">期間</param>
        /// <param name="srcItem">変動費固定費変換情報・変換元費目</param>
        /// <param name="destItem">変動費固定費変換情報・変換先費目</param>
        /// <returns>変動費固定費変換情報</returns>
        public override ItemInfo GetDestItem(string pjName, string period, ItemInfo srcItem, ItemInfo destItem)
        {
            // ビジネスロジックオブジェクトの取得
            FixVarRxchgMitenix mitenix = (FixVarRxchgMitenix)CreateMitenixInstance(typeof(FixVarRxchgMitenix));

            // DBトランザクション処理開始
            base.BeginTransaction();

            // 変動費固定費変更情報の取得
            ItemInfo info = mitenix.GetFixVarDestItem(pjName, period, srcItem, destItem);

            // DBトランザクション処理終了
            base.EndTransaction();

            // Both the source and any existing destination item are passed so the destination can
            // be resolved against the source.
            return info;
        }
    }
}
