using System.Windows.Forms;
using MelbeNor.beans;

namespace MelbeNor.estAction.checkBoxActions
{
    /// <summary>
    /// 設備投資パラメータ編集チェックボックスチェック動作クラス
    /// </summary>
    public class CheckBox35CheckAction : CheckBoxCopyParamAction
    {

    }
}
