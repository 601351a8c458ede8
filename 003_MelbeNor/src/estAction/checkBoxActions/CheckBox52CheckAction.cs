using System.Windows.Forms;
using MelbeNor.beans;

namespace MelbeNor.estAction.checkBoxActions
{
    /// <summary>
    /// 運転資本パラメータ編集チェックボックスチェック動作クラス
    /// </summary>
    public class CheckBox52CheckAction : CheckBoxCopyParamAction
    {

    }
}
