/*
 * Lets the user place account items, looked up by the "get_account_item" SQL id with no extra
 * parameters, into the estimate input sheet of one Excel workbook, then save or abandon that
 * sheet. SetItem and BatchSetItem check the active cell with IsActiveCellValid, write the item
 * with SetToActiveCell and move the selection one row down, so consecutive items fill consecutive
 * rows. ConfirmSetting and CancelSetting end the session by setting the shared workbook field to
 * null, after which SetItem returns false.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using SOLDEVIA.AppLogic;
using SOLDEVIA.Dto;

using MelbeNor.beans;
using MelbeNor.constant;
using MelbeNor.app;
using MelbeNor.utils;
using Excel = Microsoft.Office.Interop.Excel;

namespace MelbeNor.helper
{
    /// <summary>
    /// 利用者が作る見積書入力シートへの入力補助機能を提供するクラス
    /// </summary>
    class HlpInpSheetSetter : IfHlpItemSetter
    {
        // excel workbook  
        private Excel.Workbook _wb;

        public HlpInpSheetSetter(Excel.Workbook wb)
        {
            // The workbook is held until ConfirmSetting saves it or CancelSetting drops it; every
            // sheet access goes through this field.
            this._wb = wb;
        }


        /// <summary>
        /// 科目情報を取得するSQLのIDを取得します
        /// </summary>
        /// <returns>SQLのID</returns>
        public string GetItemSelectSqlId()
        {
            return "get_account_item";
        }


        /// <summary>
        /// 科目情報を取得する際の主キー以外の条件パラメータを取得します
        /// </summary>
        /// <param name="period">対象年度</param>
        /// <returns>条件パラメータのリスト</returns>
        public List<SqlParam> GetAdditionalSqlParam(string period = "")
        {
            // The list is empty, so the item query is filtered by its key alone and the period
            // argument is not used.
            List<SqlParam> sqlPrmList = new List<SqlParam>();
            return sqlPrmList;
        }


        /// <summary>
        /// 見積書入力作成の処理をキャンセルします
        /// </summary>>
        /// <returns>処理結果</returns>
        public bool CancelSetting()
        {
            // Returns false only when the user declines; on Yes, or if the dialog throws, it
            // returns true.
            try
            {
                // メッセージボックスを表示する
                DialogResult aswer = MsgUtil.ShowYesNoSelectMessage(CommonConst.INF_005, "確認");
                if (aswer != DialogResult.Yes)
                {
                    return false;
                }
                // Dropping the reference ends the session without saving anything here; later
                // SetItem calls return false.
                _wb = null;
            }
            catch (Exception) { }
            return true;
        }


        /// <summary>
        /// 見積書入力作成の処理を確定します
        /// </summary>
        /// <param name="pjName">積算案件名</param>
        /// <returns>処理結果</returns>
        public bool ConfirmSetting(string pjName)
        {
            // If the answer is anything other than Yes, nothing is checked or saved and the method
            // returns true.
            DialogResult aswer = MsgUtil.ShowYesNoSelectMessage(CommonConst.INF_017, "確認");
            bool ret = true;
            if (aswer == DialogResult.Yes)
            {
                try
                {
                    // 見積書入力シートをオブジェクトに変換し、入力データをデータベーステーブルに保存
                    Excel.Worksheet ws = _wb.Worksheets[CommonConst.SHEET_NAME_ACCOUNT_ITEM_INPUT];
                    InputSheetApp isApp = (InputSheetApp)AppLogicFactory.GetInstance(
                            "MelbeNor",
                            "MelbeNor.app.InputSheetApp");
                    // The sheet is validated first so SaveInputData runs only on input that passed
                    // CheckInputData; a false from either step is returned as is.
                    ret = isApp.CheckInputData(ws);
                    if (ret)
                    {
                        ret = isApp.SaveInputData(ws, pjName);
                        if (ret)
                        {
                            MsgUtil.ShowMessage(CommonConst.INF_018, "情報");
                            // DisplayAlerts is turned off first so Save and Quit do not stop on
                            // Excel prompts; errors while closing are ignored because the data is
                            // already saved to the database.
                            try
                            {
                                // 保存確認ダイアログに「はい」が選択された時処理に入る
                                _wb.Application.DisplayAlerts = false;
                                _wb.Save();
                                _wb.Application.Quit();
                                if (System.Runtime.InteropServices.Marshal.IsComObject(_wb.Application)) System.Runtime.InteropServices.Marshal.ReleaseComObject(_wb.Application);
                                _wb = null;
                            }
                            catch (Exception) { }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // An exception from the sheet lookup, the check or the save is shown with its
                    // message, and the method returns whatever ret held when it was thrown.
                    MsgUtil.ShowMessage(CommonConst.INF_023 + "\n" + ex.Message, "情報");
                }
            }
            return ret;
        }


        /// <summary>
        /// 引数の科目情報をアクティブセルに設定します
        /// </summary>
        /// <param name="item">科目情報</param>
        /// <returns>処理結果</returns>
        public bool SetItem(ItemInfo item)
        {
            // エクセルシートデータ取得
            if (_wb == null)
            {
                // Once ConfirmSetting or CancelSetting has cleared the workbook, no item can be
                // set.
                return false;
            }

            Excel.Worksheet ws = _wb.ActiveSheet;
            bool ret = IsActiveCellValid();
            if (!ret)
            {
                return false;
            }
            // Writes into the active sheet, which need not be the input sheet that ConfirmSetting
            // fetches by name.
            SetToActiveCell(item.ItemCd, item.SubCd, item.ItemName);
            int row = ws.Application.ActiveCell.Row;
            int col = ws.Application.ActiveCell.Column;
            // Moving one row down makes the next call, for example from BatchSetItem, write to the
            // following row.
            ws.Cells[row + 1, col].Activate();
            return true;
        }


        /// <summary>
        /// 引数の科目情報のリストをアクティブセルから設定します
        /// </summary>
        /// <param name="itemList">科目情報のリスト</param>
        /// <returns>処理結果</returns>
        public bool BatchSetItem(List<ItemInfo> itemList)
        {
            bool ret = true;
            // Stops at the first item that fails; items already written stay in the sheet. An
            // empty list returns true.
            for (int i = 0; i < itemList.Count && ret != false; i++)
            {
                ret = SetItem(itemList[i]);
            }
            return ret;
        }


        /// <summary>
        /// アクティブセルの位置が科目名設定位置が判定するメソッドです
        /// </summary>
        /// <returns>有効かどうか</returns>
        private bool IsActiveCellValid()
        {
            // エクセルシートデータ取得
            Excel.Worksheet ws = _wb.ActiveSheet;
            int row = ws.Application.ActiveCell.Row;
            int col = ws.Application.ActiveCell.Column;
            // Row 1 holds the column flags and column A receives the item code, so neither can
            // take an item name.
            if (row <= 1 || col <= 1)
            {
                MsgUtil.ShowMessage(CommonConst.ERR_024, "エラー");
                return false;
            }
            string strRowFlg = ws.Cells[row, 1].value;
            if (strRowFlg != null && strRowFlg.Trim().Equals("T"))
            {
                MsgUtil.ShowMessage(CommonConst.ERR_025, "エラー");
                return false;
            }
            string strColFlg = ws.Cells[1, col].value;
            // The column is accepted when its row-1 cell is empty or reads "T" after trimming; any
            // other text rejects it.
            if (strColFlg != null && !strColFlg.Trim().Equals("T"))
            {
                MessageBox.Show("勘定科目列の範囲に設定位置を指定してください。");
                return false;
            }
            // 他の科目がすでに設定されているか確認する
            string strHRoom = ws.Cells[row, 1].value;
            // Column A of the row is read again; a non-blank value means a code is already there,
            // and only a Yes answer lets it be overwritten.
            if (strHRoom != null && strHRoom.Trim().Length > 0)
            {
                DialogResult aswer = MsgUtil.ShowYesNoSelectMessage(CommonConst.ERR_026, "確認");
                if (aswer != DialogResult.Yes)
                {
                    return false;
                }
            }
            return true;
        }


        /// <summary>
        /// アクティブセルに科目情報をセットします
        /// </summary>
        /// <param name="itemCd">科目コード</param>
        /// <param name="subCd">補助コード</param>
        /// <param name="itemName">科目名</param>
        private void SetToActiveCell(string itemCd, string subCd, string itemName)
        {
            // エクセルシートデータ取得
            Excel.Worksheet ws = _wb.ActiveSheet;
            int row = ws.Application.ActiveCell.Row;
            int col = ws.Application.ActiveCell.Column;
            // 科目名
            ws.Cells[row, col].value = itemName;
            // 科目コード/補助コード
            ws.Cells[row, 1].value = itemCd + "/" + subCd;
            // 区分値
            int rslt = 2;
            string strHRoom = ws.Cells[1, rslt].value;
            // 罫線を引く
            Excel.Range areaFrom = ws.Range[ws.Cells[row, 2], ws.Cells[row, rslt]];
            // The range runs from column 2 to column 2, so only column B of the row gets thin
            // black bottom, left and right edges.
            areaFrom.Borders[Excel.XlBordersIndex.xlEdgeBottom].LineStyle = Excel.XlLineStyle.xlContinuous;
            areaFrom.Borders[Excel.XlBordersIndex.xlEdgeBottom].Weight = Excel.XlBorderWeight.xlThin;
            areaFrom.Borders[Excel.XlBordersIndex.xlEdgeBottom].Color = System.Drawing.Color.Black;
            areaFrom.Borders[Excel.XlBordersIndex.xlEdgeLeft].LineStyle = Excel.XlLineStyle.xlContinuous;
            areaFrom.Borders[Excel.XlBordersIndex.xlEdgeLeft].Weight = Excel.XlBorderWeight.xlThin;
            areaFrom.Borders[Excel.XlBordersIndex.xlEdgeLeft].Color = System.Drawing.Color.Black;
            areaFrom.Borders[Excel.XlBordersIndex.xlEdgeRight].LineStyle = Excel.XlLineStyle.xlContinuous;
            areaFrom.Borders[Excel.XlBordersIndex.xlEdgeRight].Weight = Excel.XlBorderWeight.xlThin;
            areaFrom.Borders[Excel.XlBordersIndex.xlEdgeRight].Color = System.Drawing.Color.Black;
            // From column C, each column whose row-1 header is non-blank gets a full thin black
            // border in this row; the loop ends at the first blank header. Example: headers in C,
            // D and E with F empty border C, D and E, then stop at F.
            rslt++;
            strHRoom = ws.Cells[1, rslt].value;
            while (strHRoom != null && strHRoom.Trim().Length > 0)
            {
                areaFrom = ws.Range[ws.Cells[row, rslt], ws.Cells[row, rslt]];
                areaFrom.Borders.LineStyle = Excel.XlLineStyle.xlContinuous;
                areaFrom.Borders.Weight = Excel.XlBorderWeight.xlThin;
                areaFrom.Borders.Color = System.Drawing.Color.Black;
                rslt++;
                strHRoom = ws.Cells[1, rslt].value;
            }
        }
    }
}
