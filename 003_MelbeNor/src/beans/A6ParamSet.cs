/*
 * Keeps the style-6 parameter rows in one list and builds lookup tables by item number, row
 * number, group, check box name and selection number. Each table stores positions in that list,
 * not copies of the rows. AddParam fills every table at once, so every lookup method depends on
 * rows having been added through it. Missing keys are handled differently by each lookup: a null
 * result, an exception, or a message box followed by an exception.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

namespace MelbeNor.beans
{
    /// <summary>
    /// 様式６に入力するパラメータクラスを管理するクラス。
    /// </summary>
    public class A6ParamSet
    {
        private List<A6Param> _params = new List<A6Param>();
        /// <summary>
        /// Unique keys, because Dictionary.Add throws ArgumentException on a duplicate item number.
        /// </summary>
        private Dictionary<int, int> _itemNoIdx = new Dictionary<int, int>();	//ParamInfoの連番をキー　ー＞　_paramsのインデックス
        private Dictionary<string, List<int>> _grpIdx = new Dictionary<string, List<int>>();	//グループ名　ー＞　_paramsのインデックス
        /// <summary>
        /// Unique keys, because a duplicate row number also throws in AddParam.
        /// </summary>
        private Dictionary<int, int> _rowNoIdx = new Dictionary<int, int>();	//行番号　ー＞　_paramsのインデックス
        private Dictionary<string, int> _ckboxIdx = new Dictionary<string, int>(); //チェックボックス名　ー＞　_paramsのインデックス
        private Dictionary<int, List<int>> _a6NoIdx = new Dictionary<int, List<int>>(); //選択番号　ー＞　_paramsのインデックス

        public A6ParamSet() { }

        /// <summary>
        /// １行分のデータを追加する。
        /// </summary>
        public void AddParam(A6Param param)
        {
            _params.Add(param);	//データ保管場所
            // The new row is last, so its position is Count - 1; for example, the third row added
            // gets position 2.
            int _pos = _params.Count - 1;	//配列内でのこのデータのインデックス

            //インデックスを作成する
            _itemNoIdx.Add(param.ItemNo, _pos);	
            _rowNoIdx.Add(param.RowNo, _pos);

            //グループ名　ー＞　配列内インデックス
            string grpStr = param.ScheduleGroup.Trim();
            // A blank or whitespace-only group adds the row to no group.
            if (grpStr.Length > 0)
            {
                // One row can belong to several groups: "A|B" adds this position under both "A"
                // and "B". The parts are not trimmed, so "A| B" stores " B".
                string[] grps = grpStr.Split('|');
                for (int i = 0; i < grps.Length; i++)
                {
                    if (_grpIdx.ContainsKey(grps[i]))
                    {
                        List<int> ls = _grpIdx[grps[i]];
                        ls.Add(_pos);
                    }
                    else
                    {
                        List<int> vals = new List<int>();
                        vals.Add(_pos);
                        _grpIdx.Add(grps[i], vals);
                    }
                }
            }

            //チェックボックス名　ー＞　配列内インデックス
            if (param.CheckBoxName.Length > 0)
            {
                _ckboxIdx.Add(param.CheckBoxName, _pos);
            }

            //選択番号　ー＞　配列内インデックス
            if (param.A6No > 0)
            {
                if (_a6NoIdx.ContainsKey(param.A6No))
                {
                    List<int> ls = _a6NoIdx[param.A6No];
                    ls.Add(_pos);
                }
                else
                {
                    List<int> vals = new List<int>();
                    vals.Add(_pos);
                    _a6NoIdx.Add(param.A6No, vals);
                }
            }
        }
        /// <summary>
        /// Returns the list itself, so changes made by the caller show up here, but the lookup
        /// tables are not rebuilt.
        /// </summary>
        public List<A6Param> GetParams()
        {
            return _params;
        }
        public A6Param GetParamByRowNo(int rowNo)
        {
            A6Param prm = null;
            try
            {
                // An unknown row number throws KeyNotFoundException here, which is caught so the
                // method returns null.
                int pos = _rowNoIdx[rowNo];
                prm = (A6Param)_params[pos];
            }
            catch (Exception ex)
            {
                prm = null;
            }
            return prm;
        }

        public A6Param GetParamByItemNo(int itemNo)
        {
            // No catch here: an unknown item number throws KeyNotFoundException to the caller.
            int _pos = _itemNoIdx[itemNo];
            return (A6Param)_params[_pos];
        }
        public A6Param GetParamByCheckBoxName(string ckName)
        {
            A6Param prm = null;
            try
            {
                int pos = _ckboxIdx[ckName];
                prm = (A6Param)_params[pos];
            }
            catch (Exception ex)
            {
                // Tells the user about the unknown name, then still throws, so the caller must
                // handle the exception.
                MessageBox.Show("エラー：チェックボックス「" + ckName + "」は登録されていません");
                throw ex;
            }
            return prm;
        }
        public List<A6Param> GetGroup(string grp)
        {
            List<A6Param> givenGrp = new List<A6Param>();
            // An empty name returns an empty list, but an unknown non-empty name throws
            // KeyNotFoundException.
            if (grp.Length > 0)
            {
                List<int> vals = _grpIdx[grp];
                for (int i = 0; i < vals.Count; i++)
                {
                    givenGrp.Add((A6Param)_params[vals[i]]);
                }
            }
            return givenGrp;
        }
        public List<A6Param> GetParamByA6No(int a6No)
        {
            // An unknown number, including 0 or any negative number (never indexed), throws
            // KeyNotFoundException.
            List<int> pos = _a6NoIdx[a6No];
            List<A6Param> params6 = new List<A6Param>();
            for (int i = 0; i < pos.Count; i++)
            {
                params6.Add((A6Param)_params[pos[i]]);
            }
            return params6;
        }

    }

}
