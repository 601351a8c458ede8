/*
 * Two check-box actions that add no members of their own and rely wholly on
 * CheckBoxCopyParamAction.
 */
using System.Windows.Forms;
using MelbeNor.beans;

namespace MelbeNor.estAction.checkBoxActions
{
    public class CheckBox5CheckAction : CheckBoxCopyParamAction
    {


    }

    public class CheckBox26CheckAction : CheckBoxCopyParamAction
    {
    }
}
