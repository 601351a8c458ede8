/*
 * Declares the contract that recombination screens rely on: load a project's recombination pairs
 * for a period, look up source and destination items, validate input, and save changes together
 * with deletions.
 */
using System;
using System.Windows.Forms;

using SOLDEVIA.AppLogic;
using SOLDEVIA.Dto;

using MelbeNor.beans;

namespace MelbeNor.app {
	public abstract class BaseRecombineApl : BaseAppLogic {
		abstract public bool SaveData(ItemRecombineInfo recombInfo, ItemRecombineInfo delInfo);
		abstract public ItemRecombineInfo GetProjectRecombineItems(string pjName, string period);
		abstract public ItemInfo GetSrcItem(string pjName, string period, string itemCd, string subCd);
		abstract public ItemInfo GetDestItem(String pjName, string period, ItemInfo srcItem, ItemInfo destItem);
		abstract public string CheckInputData(ItemRecombineInfo recombInfo);

		/// <summary>
		/// Always returns an empty string and does nothing else.
		/// </summary>
		public override string Execute(object o, string s) {
			return "";
		}
	}
}
