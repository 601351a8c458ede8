/*
 * Takes all its check behaviour from CheckBoxSalesFigIncRateAction and adds nothing beyond calling
 * the base constructor.
 */
using System.Windows.Forms;
using MelbeNor.beans;

namespace MelbeNor.estAction.checkBoxActions
{
    /// <summary>
    /// 売上高増減率編集チェックボックスチェック動作クラス
    /// </summary>
    public class CheckBox18CheckAction : CheckBoxSalesFigIncRateAction
    {
        public CheckBox18CheckAction()
            : base()
        {
        }
    }
}
