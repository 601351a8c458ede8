/*
 * Takes all its check behaviour from CheckBoxSalesFigIncRateAction and adds nothing beyond calling
 * the base constructor.
 */
using System.Windows.Forms;
using MelbeNor.beans;

namespace MelbeNor.estAction.checkBoxActions
{
    /// <summary>
    /// 売上増減額売上増減率編集チェックボックスチェック動作クラス
    /// </summary>
    public class CheckBox16CheckAction : CheckBoxSalesFigIncRateAction
    {
        public CheckBox16CheckAction()
            : base()
        {
        }
    }
}
