/*
 * Has only an empty constructor, so it behaves exactly as CheckBoxSalesFigIncRateAction does.
 */
using MelbeNor.guiComp;
using MelbeNor.beans;


namespace MelbeNor.estAction.checkBoxActions
{
    public class CheckBox19CheckAction : CheckBoxSalesFigIncRateAction
    {
        public CheckBox19CheckAction()
        {
        }
    }
}
