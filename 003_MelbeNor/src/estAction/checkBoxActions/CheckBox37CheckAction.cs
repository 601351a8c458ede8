/*
 * Declares an internal check box action adding nothing to CheckBoxCopyParamAction.
 */
using MelbeNor.constant;

namespace MelbeNor.estAction.checkBoxActions
{
    class CheckBox37CheckAction : CheckBoxCopyParamAction
    {
    }
}
