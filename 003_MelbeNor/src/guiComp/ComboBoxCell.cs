/*
 * A DataGridView combo-box cell built from a CellContent. The content's description list becomes
 * the dropdown items, and its context string, read as an integer, picks the first selection.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MelbeNor.beans;

namespace MelbeNor.guiComp
{
    class ComboBoxCell : DataGridViewComboBoxCell , IfCellContent
    {
        // セル属性
        private CellContent _content;

        public CellContent GetContent()
        {
            return _content;
        }

        public String GetContentType()
        {
            return _content.getContextType();
        }

        public ComboBoxCell(CellContent content)
            : base()
        {
            _content = content;
            List<String> tl = content.GetDescription();
            for (int i = 0; i < tl.Count; i++)
            {
                Items.Add(tl[i]);
            }

            // コンテキスト
            String context = content.getContext();
            // The context must be a decimal index inside the item list. For example, "1" with
            // three descriptions selects the second. Text that is not a number makes int.Parse
            // throw FormatException.
            int curSel = int.Parse(context);
            this.Value = Items[curSel];
        }

        /// <summary>
        /// 選択すべきインデックスをセットする
        /// </summary>
        /// <param name="idx"></param>
        public void SetSelectIndex(int idx)
        {
            // An index at or past the item count is ignored, so the current value stays.
            if (idx < Items.Count)
            {
                this.Value = Items[idx];
            }
        }

    }
}
