using System.Windows.Forms;
using MelbeNor.beans;

namespace MelbeNor.estAction.checkBoxActions
{
	/// <summary>
	/// インポート項目の値をExcelパラメータにセットするCheckBoxのアクションです
	/// </summary>
	public class CheckBox85CheckAction : CheckBoxCopyParamAction
	{
	}
}
