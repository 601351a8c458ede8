/*
 * Declares a setter that sets items one at a time or in a batch, then cancels or confirms with
 * pjName, and also supplies the item-selection SQL ID and extra SQL parameters.
 */
using System.Collections.Generic;
using MelbeNor.beans;
using MelbeNor.constant;
using SOLDEVIA.Dto;
using MelbeNor.helper;
using MelbeNor.guiComp;

namespace MelbeNor.helper {
    public interface IfHlpItemSetter {
        bool SetItem(ItemInfo itemInfo);
        bool BatchSetItem(List<ItemInfo> itemList);
        bool CancelSetting();
        bool ConfirmSetting(string pjName);
        string GetItemSelectSqlId();
        List<SqlParam> GetAdditionalSqlParam(string period = "");
    }
}
