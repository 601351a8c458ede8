namespace MelbeNor.estAction.checkBoxActions
{
    /// <summary>
    /// Check box 1.1.9に対する処理
    /// </summary>
    class CheckBox119CheckAction : CheckBoxCopyParamAction
    {
        /// <summary>
        /// Adds nothing to the base class, so this check box uses the copy-parameter behaviour
        /// unchanged.
        /// </summary>
        public CheckBox119CheckAction()
            : base()
        {
        }

    }
}
