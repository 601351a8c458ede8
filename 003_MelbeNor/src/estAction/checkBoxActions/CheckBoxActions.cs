/*
 * Declares checkbox change actions that each inherit everything from CheckBoxCopyParamAction
 * without adding or overriding any member. Each one therefore behaves exactly like the base class,
 * and the actions differ only by type name. CheckBox47CheckAction is declared without an access
 * modifier, so it is internal to its assembly, while the others are public.
 */
using MelbeNor.constant;
using MelbeNor.beans;
using MelbeNor.estAction.checkBoxActions;
using MelbeNor.utils;
using MelbeNor.estAction.cmnProc;
using MelbeNor.guiComp;
using System.Windows.Forms;

namespace MelbeNor.estAction.checkBoxActions {
    public class CheckBox83CheckAction : CheckBoxCopyParamAction {

    }
    public class CheckBox81CheckAction : CheckBoxCopyParamAction {

    }
    public class CheckBox68CheckAction : CheckBoxCopyParamAction {

    }
    /// <summary>
    /// チェックボックス66の変更アクション
    /// </summary>
    public class CheckBox66CheckAction : CheckBoxCopyParamAction {
    }
    public class CheckBox64CheckAction : CheckBoxCopyParamAction {

    }
    public class CheckBox62CheckAction : CheckBoxCopyParamAction {

    }
    public class CheckBox49CheckAction : CheckBoxCopyParamAction {

    }
    /// <summary>
    /// CheckBox47の変更イベント
    /// </summary>
    class CheckBox47CheckAction : CheckBoxCopyParamAction {
        // 固定スケジュールコピー・スケジュール計画セルコピーのため実装無し
    }

    /// <summary>
    /// チェックボックス112の変更アクション
    /// </summary>
    public class CheckBox112CheckAction : CheckBoxCopyParamAction {

    }
    /// <summary>
    /// CheckBox110の変更アクション
    /// </summary>
    public class CheckBox110CheckAction : CheckBoxCopyParamAction {
    }
}
