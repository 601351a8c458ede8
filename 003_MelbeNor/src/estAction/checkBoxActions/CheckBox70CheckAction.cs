/*
 * Has only an empty constructor, so it behaves exactly as CheckBoxCopyParamAction does.
 */
using MelbeNor.guiComp;
using MelbeNor.beans;


namespace MelbeNor.estAction.checkBoxActions
{
    public class CheckBox70CheckAction : CheckBoxCopyParamAction
    {
        public CheckBox70CheckAction()
        {
            
        }
    }
}
