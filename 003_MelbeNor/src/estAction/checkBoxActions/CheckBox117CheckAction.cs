namespace MelbeNor.estAction.checkBoxActions
{
    /// <summary>
    /// Check box 1.1.7に対する処理
    /// </summary>
    class CheckBox117CheckAction : CheckBoxCopyParamAction
    {
        /// <summary>
        /// Adds nothing to the base class, so this check box uses the copy-parameter behaviour
        /// unchanged.
        /// </summary>
        public CheckBox117CheckAction()
            : base()
        {
        }
    }
}
