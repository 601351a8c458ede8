/*
 * Three dialog actions for bulk entry in the lower scroll area, each overriding execute from
 * BaseChgAction. Each reads the changed cell's value from the tab page and builds helpers over the
 * Excel application and the form's A6ParamSet. The two exchange adjustment actions pass that value
 * straight to BsCmnProc.InputByValue and differ only in the numbers and label they pass. The
 * valuation difference action branches on the value instead: it resets a parameter row, opens a
 * schedule input sheet and reads back a schedule group, or calls InputByValue with a fixed value.
 * groupName is assigned on every path before returning, as the out parameter requires.
 */
using System;
using System.Windows.Forms;
using MelbeNor.beans;
using MelbeNor.estAction.cmnProc;
using MelbeNor.guiComp;

namespace MelbeNor.estAction {
    /// <summary>
    /// 下部スクロール一括 為替調整（貸借対照表）勘定のダイアログ操作アクションクラス。
    /// </summary>
    public class Comb047ChgAction : BaseChgAction {

        /// <summary>
        /// 入力用インターフェースに該当するアクション実行メソッド。
        /// </summary>
        /// <param name="cellId">
        /// 選択された項目を選択した際に呼び出されるCommandButton_Clickメソッドの呼び元セルID。
        /// </param>
        /// <param name="pageInfo">
        /// 選択された項目を選択した表示シートページ。
        /// </param>
        /// <param name="groupName">
        /// グループ名
        /// </param>
        /// <returns>
        /// 入力ダイアログのOKボタン押下:true
        /// 入力ダイアログのキャンセルボタン押下:false
        /// </returns>
        public override bool execute(string cellId, EstTabPage pageInfo, ExcelApp xlsApp, out string groupName)
        {
            // The cell ID picks which changed cell is read; its context string is the only input
            // this action uses.
            CellContent cellContent = pageInfo.GetChangedCellContent(cellId);

            String inputValue = cellContent.getContext();

            //共通処理クラスの初期化
            CmnUtils cmnUtils = new CmnUtils(xlsApp, _pagesFrm.GetA6ParamSet(), false);

            BsCmnProc bsCmnProc = new BsCmnProc(xlsApp, _pagesFrm.GetA6ParamSet());
            // An empty group name is the result here; in this file only Comb041's individual
            // schedule branch reads a group name.
            groupName = "";

            // The OK/cancel result documented above comes directly from this call. The empty last
            // argument means no check box name is passed, unlike Comb041's else branch.
            bool retFlg = bsCmnProc.InputByValue(inputValue, 142, "為替換算調整勘定（財務）",
            134, "");

            return retFlg;
        }
    }

    /// <summary>
    /// 下部スクロール一括 為替調整（損益計算書）勘定のダイアログ操作アクションクラス。
    /// </summary>
    public class Comb044ChgAction : BaseChgAction {

        /// <summary>
        /// 入力用インターフェースに該当するアクション実行メソッド。
        /// </summary>
        /// <param name="cellId">
        /// 選択された項目を選択した際に呼び出されるCommandButton_Clickメソッドの呼び元セルID。
        /// </param>
        /// <param name="pageInfo">
        /// 選択された項目を選択した表示シートページ。
        /// </param>
        /// <param name="groupName">
        /// グループ名
        /// </param>
        /// <returns>
        /// 入力ダイアログのOKボタン押下:true
        /// 入力ダイアログのキャンセルボタン押下:false
        /// </returns>
        public override bool execute(string cellId, EstTabPage pageInfo, ExcelApp xlsApp, out string groupName)
        {
            CellContent cellContent = pageInfo.GetChangedCellContent(cellId);

            String inputValue = cellContent.getContext();

            //共通処理クラスの初期化
            CmnUtils cmnUtils = new CmnUtils(xlsApp, _pagesFrm.GetA6ParamSet(), false);

            BsCmnProc bsCmnProc = new BsCmnProc(xlsApp, _pagesFrm.GetA6ParamSet());
            groupName = "";

            // Same flow as Comb047ChgAction, differing only in the numeric arguments and the
            // label.
            bool retFlg = bsCmnProc.InputByValue(inputValue, 128, "為替換算調整勘定",
            131,"");

            return retFlg;
        }
    }

    /// <summary>
    /// 下部スクロール一括 評価差額（投資勘定）のダイアログ操作アクションクラス。
    /// </summary>
    public class Comb041ChgAction : BaseChgAction {

        /// <summary>
        /// 入力用インターフェースに該当するアクション実行メソッド。
        /// </summary>
        /// <param name="cellId">
        /// 選択された項目を選択した際に呼び出されるCommandButton_Clickメソッドの呼び元セルID。
        /// </param>
        /// <param name="pageInfo">
        /// 選択された項目を選択した表示シートページ。
        /// </param>
        /// <param name="groupName">
        /// グループ名
        /// </param>
        /// <returns>
        /// 入力ダイアログのOKボタン押下:true
        /// 入力ダイアログのキャンセルボタン押下:false
        /// </returns>
        public override bool execute(string cellId, EstTabPage pageInfo, ExcelApp xlsApp, out string groupName)
        {
            // 2012/01/27 評価差額（投資）の計上区分の選択肢にスケジュール方法追加。
            CellContent cellContent = pageInfo.GetChangedCellContent(cellId);
            // 「0:計上しない、1:個別、2:一律」が返ります。
            String inputValue = cellContent.getContext();

            //共通処理クラスの初期化
            CmnUtils cmnUtils = new CmnUtils(xlsApp, _pagesFrm.GetA6ParamSet(), false);

            BsCmnProc bsCmnProc = new BsCmnProc(xlsApp, _pagesFrm.GetA6ParamSet());

            groupName = "";

            // retFlg stays true in the "0" and "1" branches; only the else branch takes its value
            // from a dialog result.
            bool retFlg = true;
            if (inputValue.Equals("0"))
            {
                // For "0", the parameter row is reset for CheckBox110 without showing any dialog,
                // and true is returned.
                cmnUtils.RevoveryParamInputRow(123, "CheckBox110");
            }
            else if (inputValue.Equals("1")) {
                //--- 個別のスケジュール入力シートを表示する
                SheetInputUtils sheetInpUtils = new SheetInputUtils(_pagesFrm);
                // For "1", the schedule sheet is tied to CheckBox111. Nothing from this call is
                // assigned to retFlg, so this branch returns true.
                sheetInpUtils.InputScheduleBySheet(31, "評価差額（投資）", "評価差額（投資）金額の個別計画スケジュールを入力してください。",
                   "CheckBox111");
                A6ParamSet paramSet = _pagesFrm.GetA6ParamSet();
                // After the sheet input, the parameter bound to CheckBox111 is looked up so that
                // its ScheduleGroup can be reported through groupName.
                A6Param param = paramSet.GetParamByCheckBoxName("CheckBox111");
                groupName = param.ScheduleGroup;

            }
            else
            {
                // Any value other than "0" and "1", such as "2", goes to InputByValue with the
                // fixed value "1" and CheckBox110, not with inputValue itself.
                retFlg = bsCmnProc.InputByValue("1", 123, "評価差額（投資）",
                128, "CheckBox110");
            }

            return retFlg;
        }
    }
}
