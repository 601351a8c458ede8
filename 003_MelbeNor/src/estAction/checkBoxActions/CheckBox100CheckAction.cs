/*
 * Declares a check box action inheriting all behaviour from CheckBoxCopyParamAction.
 */
using MelbeNor.constant;

namespace MelbeNor.estAction.checkBoxActions
{
    public class CheckBox100CheckAction : CheckBoxCopyParamAction
    {
    }
}
