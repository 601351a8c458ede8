/*
 * Runs recombination work through mitenix objects made by CreateMitenixInstance, each call inside
 * BeginTransaction and EndTransaction. SaveData deletes the old recombination rows and writes the
 * new ones as one unit, so a failure undoes both steps. CheckInputData only checks amounts and
 * returns an error text, or an empty string when the amounts pass.
 */
using MelbeNor.beans;
using MelbeNor.mitenix;

namespace MelbeNor.app
{
	/// <summary>
	/// 組替ロジッククラス
	/// </summary>
	public class RecombineApp : BaseRecombineApl
	{
		/// <summary>
		/// Returns an empty string and ignores both arguments.
		/// </summary>
		public override string Execute(object o, string s)
		{
			return "";
		}

		public override bool SaveData(ItemRecombineInfo recombInfo, ItemRecombineInfo delInfo)
		{
			// The delete and the save below share one transaction, so a failed save also undoes
			// the delete.
			RecombineMitenix mitenix = (RecombineMitenix)CreateMitenixInstance(typeof(RecombineMitenix));

			//トランザクション開始
			BeginTransaction();
			bool ret;
			try
			{
				//データ削除
				mitenix.DeleteRecombinedData(delInfo);
				//データ更新
				ret = mitenix.SaveData(recombInfo);
			}
			catch
			{
				// Any exception from the delete or the save rolls back and is rethrown unchanged
				// to the caller.
				RollbackTranscation();
				throw;
			}

			//トランザクション終了
			if (ret)
			{
				EndTransaction();
			}
			else
			{
				RollbackTranscation();
			}
			return ret;
		}

		public override string CheckInputData(ItemRecombineInfo recombInfo)
		{
			string retMsg = "";
			int count = recombInfo.GetCount();
			// Checks every row without stopping at the first error; the message is the same text
			// each time, so finding several zero amounts gives one message.
			for (int i = 0; i < count; i++)
			{
				ItemInfo srcItem = null;
				ItemInfo destItem = null;
				string outRemarks = "";
				recombInfo.GetRecombineInfo(i, out outRemarks, out srcItem, out destItem);
				// This is an exact comparison with 0.0, so a small nonzero amount such as 0.001
				// passes.
				if (destItem.ItemValue == 0.0d)
				{
					retMsg = "組替金額に0以外の数値を入力してください。";
				}
			}
			return retMsg;

		}

		public override ItemRecombineInfo GetProjectRecombineItems(string pjName, string period)
		{
			RecombineMitenix mitenix = (RecombineMitenix)CreateMitenixInstance(typeof(RecombineMitenix));
			BeginTransaction();
			ItemRecombineInfo info = mitenix.GetProjectRecombineItems(pjName, period);
			EndTransaction();
			return info;
		}
		public override ItemInfo GetSrcItem(string pjName, string period, string itemCd, string subCd)
		{
			AccountItemMitenix mitenix = (AccountItemMitenix)CreateMitenixInstance(typeof(AccountItemMitenix));
			BeginTransaction();
			ItemInfo info = mitenix.GetRecombineSrcItem(pjName, period, itemCd, subCd);
			EndTransaction();
			return info;
		}

		public override ItemInfo GetDestItem(string pjName, string period, ItemInfo srcItem, ItemInfo destItem)
		{
			AccountItemMitenix mitenix = (AccountItemMitenix)CreateMitenixInstance(typeof(AccountItemMitenix));
			BeginTransaction();
			ItemInfo info = mitenix.GetRecombineDestItem(pjName, period, srcItem, destItem);
			EndTransaction();
			return info;
		}


	}

}
