/*
 * Takes all its check behaviour from CheckBoxCopyParamAction; the constructor only calls the base
 * constructor.
 */
using System.Windows.Forms;
using MelbeNor.beans;

namespace MelbeNor.estAction.checkBoxActions
{
    /// <summary>
    /// 販売費パラメータ編集チェックボックスチェック動作クラス
    /// </summary>
    public class CheckBox14CheckAction : CheckBoxCopyParamAction
    {
        public CheckBox14CheckAction():base()
        {
        }
    }
}
