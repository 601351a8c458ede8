/*
 * Binds checkbox numbers to shared behavior: five classes inherit CheckBoxCopyParamAction and
 * CheckBox17 inherits CheckBoxSalesFigIncRateAction, none adding members.
 */
namespace MelbeNor.estAction.checkBoxActions {
    public class CheckBox32CheckAction : CheckBoxCopyParamAction
    {
    }

    public class CheckBox30CheckAction : CheckBoxCopyParamAction
    {
    }

    public class CheckBox17CheckAction : CheckBoxSalesFigIncRateAction
    {
    }

    public class CheckBox15CheckAction : CheckBoxCopyParamAction
    {
    }

    public class CheckBox13CheckAction : CheckBoxCopyParamAction
    {
    }

    public class CheckBox11CheckAction : CheckBoxCopyParamAction
    {
    }

}
