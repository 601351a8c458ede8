using System.Windows.Forms;
using MelbeNor.beans;

namespace MelbeNor.estAction.checkBoxActions
{
    /// <summary>
    /// 実効税率パラメータ編集チェックボックスチェック動作クラス
    /// </summary>
    public class CheckBox33CheckAction : CheckBoxCopyParamAction
    {

    }
}
