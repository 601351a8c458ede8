/*
 * Builds the input and output item lists for a Monte Carlo run from the definitions in McParam,
 * finding each item's cell on a worksheet fetched from the shared ExcelApp. Inputs flagged for
 * evaluation go to one list and the rest to a candidate list; both lists are kept in Title order
 * by addBySort. Outputs keep their definition order. Items move between the lists by Title, and
 * the index accessors return null when out of range. ReleaseRes quits Excel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Office.Interop.Excel;

namespace MelbeNor.beans.mc
{
    public class EvalItems
    {

        /// <summary>
        /// GetXlsApp hands this out to callers; after ReleaseRes it is null, so GetXlsApp then
        /// returns null.
        /// </summary>
        private ExcelApp _xlsApp;
        private McParam _mcParam;

        // 入力項目候補
        private List<BaseItemInfo> _inpItemDef = new List<BaseItemInfo>();
        // モンテカルロ分析で使用する入力項目
        private List<BaseItemInfo> _evalInpItm = new List<BaseItemInfo>();
        // モンテカルロ分析で使用する出力項目
        private List<OutputItem> _evalOutItm = new List<OutputItem>();

        public EvalItems(McParam mcParam, ExcelApp xlsApp)
        {
            _xlsApp = xlsApp;
            _mcParam = mcParam;
            List<DistriParamDef> paramDefs = mcParam.ParameterDefinitions;
            for (int idx = 0; idx < paramDefs.Count; idx++)
            {
                DistriParamDef def = paramDefs[idx];
                Worksheet sheet = _xlsApp.GetSheet(def.SheetId);
                McItemInfo itmInfo = new McItemInfo(sheet, def.RowIndex, def.ColumnIndex);
                InputItem inpItm = new InputItem(itmInfo, def.Name);

                // 分布関数指定を行うパラメータを復元
                inpItm.Parameter = def.ParameterValues;

                // セル指定を行うパラメータを復元
                List<double> arr = def.DistriDatas;
                // Cell-specified data is applied only when the list is not empty, so an empty
                // DistriDatas leaves the InputItem's own Value untouched.
                if (arr.Count > 0)
                {
                    inpItm.Value = arr.ToArray();
                }

                // Only an exact, case-sensitive "Y" puts the item in the evaluation list; any
                // other flag value makes it a candidate.
                if (def.EvalFlag.Equals("Y"))
                {
                    addEvalInpItem(inpItm);
                }
                else
                {
                    addInpCandItem(inpItm);
                }
            }

            List<McSimOutputDef> outDefs = mcParam.OutputDefinitions;
            for (int idx = 0; idx < outDefs.Count; idx++)
            {
                McSimOutputDef def = outDefs[idx];
                Worksheet sheet = _xlsApp.GetSheet(def.SheetId);
                McItemInfo itmInfo = new McItemInfo(sheet, def.RowIndex, def.ColumnIndex);
                OutputItem outItm = new OutputItem(itmInfo, def.Name);
                // Outputs are appended in definition order without sorting, and stored values are
                // restored only when Values is not null.
                outItm.DivideCount = def.DivideCount;
                if (def.Values != null)
                {
                    outItm.Value = def.Values;
                }
                _evalOutItm.Add(outItm);
            }
        }

        public void ClearSimResults()
        {
            // Only the stored results are cleared; the output items themselves stay in the list.
            for (int i = 0; i < _evalOutItm.Count; i++)
            {
                _evalOutItm[i].ClearValues();
            }
        }

        public McParam GetMcParameter()
        {
            return _mcParam;
        }

        public ExcelApp GetXlsApp()
        {
            return _xlsApp;
        }

        public List<InputItem> GetEvalInputItems()
        {
            // Returns a new list holding the same item objects, so adding to or removing from it
            // does not change the evaluation list.
            List<InputItem> itms = new List<InputItem>();
            for (int idx = 0; idx < _evalInpItm.Count; idx++)
            {
                itms.Add((InputItem)_evalInpItm[idx]);
            }
            return itms;
        }

        public List<OutputItem> GetOutputItems()
        {
            // Unlike the input getter, this returns the internal list itself.
            return _evalOutItm;
        }



        /*
         * 入力項目関連メソッド
         */
        public int getEvalInpItemCount()
        {
            return _evalInpItm.Count;
        }

        /*
        * 出力項目関連メソッド
        */
        public int getEvalOutItemCount()
        {
            return _evalOutItm.Count;
        }

        // モンテカルロ評価対象リストに挿入
        public void addEvalInpItem(BaseItemInfo itm)
        {
            addBySort(_evalInpItm, itm);
        }

        // モンテカルロ評価対象候補リストに挿入
        public void addInpCandItem(BaseItemInfo itm)
        {
            addBySort(_inpItemDef, itm);
        }

        // モンテカルロ評価対象候補リストのから削除
        public void removeInpCandItem(BaseItemInfo itm)
        {
            removeItem(_inpItemDef, itm);
        }

        // 入力値の変更
        public void setInputCandItemAt(int idx, InputItem inpItem)
        {
            // Replaces the item in place without re-sorting; an index outside the list throws
            // ArgumentOutOfRangeException.
            _inpItemDef[idx] = inpItem;
        }

        // モンテカルロ評価対象リストから削除
        public void removeEvalInpItem(BaseItemInfo itm)
        {
            removeItem(_evalInpItm, itm);
        }

        public int getInputCandCount()
        {
            return _inpItemDef.Count;
        }

        /**
         * モンテカルロ評価リスト
         * から値を取得
         * @param idx
         * @return
         */
        public InputItem getInputEvalItemAt(int idx)
        {
            InputItem itm = null;
            // Index checks make the out-of-range result null instead of an exception; the same
            // holds for the other two index getters.
            if (idx >= 0 && idx < _evalInpItm.Count)
            {
                itm = (InputItem)_evalInpItm[idx];
            }
            return itm;
        }
        /**
         * モンテカルロ評価候補リストから値を取得
         * @param idx
         * @return
         */
        public InputItem getInputCandItemAt(int idx)
        {
            InputItem itm = null;
            if (idx >= 0 && idx < _inpItemDef.Count)
            {
                itm = (InputItem)_inpItemDef[idx];
            }
            return itm;
        }

        public BaseItemInfo getOutputEvalItemAt(int idx)
        {
            BaseItemInfo itm = null;
            if (idx >= 0 && idx < _evalOutItm.Count)
            {
                itm = _evalOutItm[idx];
            }
            return itm;
        }

        public void ReleaseRes()
        {
            // The null check and reset make a second call do nothing.
            if (_xlsApp != null)
            {
                _xlsApp.Quit();
                _xlsApp = null;
            }
        }

        private void removeItem(List<BaseItemInfo> itmList, BaseItemInfo itm)
        {
            // Removes only the first item whose Title equals the given item's Title; if no Title
            // matches, the list is unchanged.
            bool inserted = false;
            for (int idx = 0; idx < itmList.Count && !inserted; idx++)
            {
                BaseItemInfo itm2 = itmList[idx];
                if (itm2.Title.Equals(itm.Title))
                {
                    itmList.RemoveAt(idx);
                    inserted = true;
                }

            }
        }

        // リストに名前順に並び替えて挿入
        private void addBySort(List<BaseItemInfo> itmList, BaseItemInfo itm)
        {
            // Inserts before the first item whose Title compares greater or equal, so an ascending
            // list stays ascending: with A and C present, B lands between them. An item with an
            // equal Title goes in front of the existing one, and a Title greater than all others
            // is appended.
            bool inserted = false;
            for (int idx = 0; idx < itmList.Count && !inserted; idx++)
            {
                BaseItemInfo itm2 = itmList[idx];
                if (itm2.Title.CompareTo(itm.Title) >= 0)
                {
                    itmList.Insert(idx, itm);
                    inserted = true;
                }
            }
            if (!inserted)
            {
                itmList.Add(itm);
            }
        }

    }

}
