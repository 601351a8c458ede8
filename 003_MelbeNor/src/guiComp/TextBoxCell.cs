/*
 * A DataGridView text cell that keeps the CellContent it was built from and styles itself from it
 * once, in the constructor: back colour, text colour and display format are copied into the cell
 * Style, and GetContentType reads through to that same content.
 */
using System.Windows.Forms;
using MelbeNor.beans;

namespace MelbeNor.guiComp
{
    public class TextBoxCell : DataGridViewTextBoxCell, IfCellContent
    {
        private CellContent _content = null;

        public CellContent GetContent()
        {
            return _content;
        }

        public string GetContentType()
        {
            return _content.getContextType();
        }

        public TextBoxCell(CellContent content)
        {
            _content = content;

            Style.BackColor = content.getCellBackColor();
            Style.ForeColor = content.getCellTextColor();
            Style.Format = content.Format;
        }
    }
}
