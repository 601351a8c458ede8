/*
 * Connects the generic item-exchange workflow of HlpItemExchg to the fixed/variable correction
 * logic in FixVarExchgApp on the registration side. Each override gets that app object from
 * AppLogicFactory by assembly name and full type name, then either hands it to a base-class
 * overload or calls the matching lookup on it. SaveData runs a fixed sequence: input check, then a
 * Yes/No confirmation, then the actual save. GetAdditionalSqlParam adds the selected period and
 * the project name as extra SQL parameters.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using SOLDEVIA;
using SOLDEVIA.AppLogic;
using SOLDEVIA.Dao;
using SOLDEVIA.Dto;
using SOLDEVIA.Util;

using MelbeNor.app;
using MelbeNor.oprFixVarExchg.app;
using MelbeNor.beans;
using MelbeNor.constant;
using MelbeNor.dao;
using MelbeNor.helper;
using MelbeNor.utils;

namespace MelbeNor.oprFixVarExchg.helper {
    /// <summary>
    /// 固定変更補正用項目交換クラス（登録）
    /// </summary>
    class HlpFixVarExchgSetter : HlpItemExchg {
        /// <summary>
        /// Holds the project name from the constructor, which is also passed to the base
        /// constructor; GetAdditionalSqlParam uses it for PROJ_NM.
        /// </summary>
        private string _pjName = "";
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="pjName">プロジェクト名</param>
        public HlpFixVarExchgSetter(string pjName) : base(pjName) {
            _pjName = pjName;
        }
        #region public override List<SqlParam> GetAdditionalSqlParam　※追加埋込みパラメータの取得
        /// <summary>
        /// 追加埋込みパラメータの取得
        /// </summary>
        /// <param name="pd"></param>
        /// <returns></returns>
        public override List<SqlParam> GetAdditionalSqlParam(string pd = "") {
            // PERIOD_TO is read from the form's selected period each time this runs, so it follows
            // the current selection rather than a stored value.
            List<SqlParam> prmList = new List<SqlParam>();

            // 時点
            prmList.Add(new SqlParam("PERIOD_TO", _recombineFrm.GetSelectedPeriod(), "S", true));
            // プロジェクト名
            prmList.Add(new SqlParam("PROJ_NM", _pjName, "S", true));

            return prmList;
        }
        #endregion
        #region public override bool SaveData() -- データの保存
        /// <summary>
        /// データの保存
        /// </summary>
        /// <returns>データ保存結果</returns>
        public override bool SaveData() {
            // Order matters: the confirmation dialog is shown only after the input check returns
            // an empty message, so the user is never asked to confirm invalid data.
            FixVarExchgApp app = (FixVarExchgApp)AppLogicFactory.GetInstance("MelbeNor", "MelbeNor.oprFixVarExchg.app.FixVarExchgApp");
            // 入力チェック
            string errMsg = CheckInputData(app);
            // エラーメッセージがある場合
            if (errMsg.Length > 0) {
                // エラーメッセージを表示
                MsgUtil.ShowMessage(errMsg, "エラー", null);
                // 入力チェックエラー
                return false;
            }
            // 保存確認メッセージを表示し、「いいえ」の場合
            DialogResult result = MsgUtil.ShowYesNoSelectMessage(CommonConst.INF_017, "確認", null);
            // Only an explicit No cancels; any other dialog result continues to the save.
            if (result == DialogResult.No) {
                // 非保存
                return false;
            }
            // データを保存する
            bool res = SaveData((BaseRecombineApl)app);
            // The caller gets false for a validation error, a declined confirmation or a failed
            // save alike, and cannot tell them apart.
            return res;
        }
        #endregion
        #region public override void ShowPeriodItems(string pjName, string period) -- 帳票のロジック別項目を表示
        /// <summary>
        /// 帳票のロジック別項目を表示
        /// </summary>
        /// <param name="pjName">プロジェクト名</param>
        /// <param name="period">時点</param>
        public override void ShowPeriodItems(string pjName, string period) {
            // The cast throws InvalidCastException if the factory returns an object of another
            // type; the same holds for every lookup in this class.
            FixVarExchgApp app = (FixVarExchgApp)AppLogicFactory.GetInstance("MelbeNor", "MelbeNor.oprFixVarExchg.app.FixVarExchgApp");
            ShowPeriodItems(pjName, period, (BaseRecombineApl)app);
        }
        #endregion
        #region protected override ItemInfo GetSrcItem(string pjName, string period, string itemCd, string subCd) -- 帳票ロジック項目を取得
        /// <summary>
        /// 帳票ロジック項目を取得
        /// </summary>
        /// <param name="pjName">プロジェクト名</param>
        /// <param name="period">時点</param>
        /// <param name="itemCd">項目コード</param>
        /// <param name="subCd">サブコード</param>
        /// <returns>項目情報</returns>
        protected override ItemInfo GetSrcItem(string pjName, string period, string itemCd, string subCd) {
            FixVarExchgApp app = (FixVarExchgApp)AppLogicFactory.GetInstance("MelbeNor", "MelbeNor.oprFixVarExchg.app.FixVarExchgApp");
            // The source item is resolved entirely by the app, using the project, period, item
            // code and sub code.
            ItemInfo item = app.GetSrcItem(pjName, period, itemCd, subCd);
            return item;
        }
        #endregion
        #region protected override ItemInfo GetDestItem(string pjName, string period, ItemInfo srcItem, ItemInfo destItem) -- 変更先項目情報を取得
        /// <summary>
        /// 変更先項目情報を取得
        /// </summary>
        /// <param name="pjName">プロジェクト名</param>
        /// <param name="period">時点</param>
        /// <param name="srcItem">変更元項目</param>
        /// <param name="destItem">変更先項目</param>
        /// <returns>変更先項目情報</returns>
        protected override ItemInfo GetDestItem(string pjName, string period, ItemInfo srcItem, ItemInfo destItem) {
            FixVarExchgApp app = (FixVarExchgApp)AppLogicFactory.GetInstance("MelbeNor", "MelbeNor.oprFixVarExchg.app.FixVarExchgApp");
            // The destination item is worked out by the app from both the source item and the
            // requested destination item.
            ItemInfo item = app.GetDestItem(pjName, period, srcItem, destItem);
            return item;
        }
        #endregion
    }
}
