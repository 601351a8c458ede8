/*
 * Concrete helper for the recombine screen in which each data call gets a RecombineApp from
 * AppLogicFactory and delegates to it. The constructor turns on amount carry-over, so a newly set
 * destination inherits its source's amount.
 */
using System;
using System.Collections.Generic;
using SOLDEVIA.Dao;
using System.Windows.Forms;
using SOLDEVIA.Dto;
using SOLDEVIA.AppLogic;
using MelbeNor.frm;
using MelbeNor.beans;
using MelbeNor.app;
using MelbeNor.constant;
using MelbeNor.utils;

namespace MelbeNor.helper {
    class HlpRecombineItemSetter:HlpItemExchg {
        private String _pjName;

        public HlpRecombineItemSetter(String pjName)
            : base(pjName) {
                _pjName  = pjName;
                _isRecombineOpr = true;
        }
        /// <summary>
        /// Builds the two extra item-selection query parameters from the form's currently selected
        /// period and this helper's project name.
        /// </summary>
        public override List<SqlParam> GetAdditionalSqlParam(String pd="") {
            List<SqlParam> ret = new List<SqlParam>();
            String period = _recombineFrm.GetSelectedPeriod();
            ret.Add(new SqlParam("PERIOD_TO", period, "S", true));
            ret.Add(new SqlParam("PROJ_NM", _pjName, "S", true));
            return ret;
        }

        /// <summary>
        /// Validation runs first, and any non-empty message is shown and aborts the save. Then the
        /// user is asked to confirm, and only a No answer stops it; otherwise both lists are saved.
        /// </summary>
        public override Boolean SaveData() {
            RecombineApp apl = (RecombineApp)AppLogicFactory.GetInstance("MelbeNor", "MelbeNor.app.RecombineApp");
            String errMsg = CheckInputData(apl);
            

            if (errMsg.Length > 0) {
                MsgUtil.ShowMessage(errMsg, "エラー"); ;
                return false;
            }

            DialogResult dlgRet = MsgUtil.ShowYesNoSelectMessage(CommonConst.INF_017, "確認");
            if (dlgRet == DialogResult.No) { return false; }

            bool blRet = SaveData(apl);
            return blRet;
        }

        public override void ShowPeriodItems(String pjName, String period) {
            RecombineApp apl = (RecombineApp)AppLogicFactory.GetInstance("MelbeNor", "MelbeNor.app.RecombineApp");
            ShowPeriodItems(pjName, period, apl);
        }

        /// <summary>
        /// The base class calls this when a source item is picked, to get the full item from the
        /// application logic.
        /// </summary>
        protected override ItemInfo GetSrcItem(string pjName, string period, string itemCd, string subCd) {
            RecombineApp apl = (RecombineApp)AppLogicFactory.GetInstance("MelbeNor", "MelbeNor.app.RecombineApp");
            ItemInfo itm = apl.GetSrcItem(pjName, period, itemCd, subCd);
            return itm;
        }

        protected override ItemInfo GetDestItem(string pjName, string period, ItemInfo srcItem, ItemInfo destItem) {
            RecombineApp apl = (RecombineApp)AppLogicFactory.GetInstance("MelbeNor", "MelbeNor.app.RecombineApp");
            ItemInfo itm = apl.GetDestItem(pjName, period, srcItem,destItem);
            return itm;
        }
    }
}
