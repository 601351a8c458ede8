/*
 * Adds nothing to CheckBoxCopyParamAction; all behavior comes from the base class.
 */
using MelbeNor.utils;
using MelbeNor.beans;
using MelbeNor.guiComp;
using MelbeNor.estAction.cmnProc;

namespace MelbeNor.estAction.checkBoxActions {
	public class CheckBox111CheckAction : CheckBoxCopyParamAction {
	
	}
}
