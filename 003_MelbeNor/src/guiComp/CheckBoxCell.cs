/*
 * Grid check box cell bound to a CellContent and made two-state by base(false). It starts checked
 * only when the content's context is exactly "True"; any other text, including "true", leaves it
 * unchecked.
 */
using System;
using System.Windows.Forms;
using MelbeNor.beans;

namespace MelbeNor.guiComp
{
    class CheckBoxCell : DataGridViewCheckBoxCell, IfCellContent
    {
        private CellContent _content;

        public CellContent GetContent() {
            return _content;
        }

        public string GetContentType() {
            return _content.getContextType();
        }

        public CheckBoxCell(CellContent content)
            : base(false)
        {
            _content = content;
            bool chk = true;
            string con = content.getContext();            
            if (!con.Equals("True") )
            {
                chk = false;
            }

            this.Value = chk;            
        }

        

    }
}
