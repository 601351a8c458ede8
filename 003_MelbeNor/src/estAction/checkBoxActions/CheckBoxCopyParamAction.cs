/*
 * Copies the parameter bound to a checkbox name, and CheckBox12CheckAction reuses this unchanged.
 */
using MelbeNor.beans;
using System.Windows.Forms;
using MelbeNor.estAction.cmnProc;
using MelbeNor.exceptions;
using MelbeNor.guiComp;

namespace MelbeNor.estAction.checkBoxActions
{
    public class CheckBoxCopyParamAction : BaseCheckAction
    {
        public override void Execute(string chkboxName)
        {
            // The parameter is found by checkbox name in the shared _a6ParamSet before it is
            // handed to CopyParam.
            A6Param a6Param = _a6ParamSet.GetParamByCheckBoxName(chkboxName);
            CopyParam(a6Param);
        }
    }

    /// <summary>
    /// Inherits Execute as it is and adds no behaviour.
    /// </summary>
    public class CheckBox12CheckAction : CheckBoxCopyParamAction
    {
    }
}
