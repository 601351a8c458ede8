namespace MelbeNor.estAction.checkBoxActions
{
    //要員数に入力があった場合に集計パターンにも反映
    public class CheckBox25CheckAction : CheckBoxCopyParamAction
    {
    }
}
