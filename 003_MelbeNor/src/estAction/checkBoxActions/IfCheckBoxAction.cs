/*
 * Declares a checkbox action that takes its inputs through SetParam, runs by checkbox name, and is
 * released through Release.
 */
using MelbeNor.beans;

namespace MelbeNor.estAction.checkBoxActions {
    public interface IfCheckBoxAction {
        void SetParam(A6ParamSet a6ParamSet,ExcelApp xlsApp,bool isMcMode);
        void Execute(string chkboxName);
        void Release();
    }
}
