/*
 * Turns a check-box name into an action object by reflection and caches one action per name in a
 * lazily created single factory. GetActionInstance creates the factory on first use and then
 * delegates to CreateActionInst, which returns a cached action when one exists. Otherwise it
 * builds the type name, loads the MelbeNor assembly, creates the instance and calls SetParam
 * before caching it. A cached action keeps the parameters from its first creation, so later calls
 * with other arguments get that same object. ClearCash calls Release on every cached action and
 * empties the map.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using MelbeNor.beans;

namespace MelbeNor.estAction.checkBoxActions
{
    class CheckBoxActionFactory
    {
        private static CheckBoxActionFactory _inst = null;
        private Dictionary<String, IfCheckBoxAction> _actionMap = new Dictionary<String, IfCheckBoxAction>();


        private CheckBoxActionFactory()
        {

        }

        public static IfCheckBoxAction GetActionInstance(String checkboxName, A6ParamSet a6ParamSet, ExcelApp xlsApp, bool isMcMode)
        {
            if (_inst == null)
            {
                _inst = new CheckBoxActionFactory();

            }

            IfCheckBoxAction act = _inst.CreateActionInst(checkboxName, a6ParamSet, xlsApp, isMcMode);
            return act;
        }

        public static void ClearCash()
        {
            if (_inst != null)
            {
                foreach (var pair in _inst._actionMap)
                {
                    IfCheckBoxAction act = pair.Value;
                    act.Release();
                }
                _inst._actionMap.Clear();
            }
        }

        private IfCheckBoxAction CreateActionInst(String checkboxName, A6ParamSet a6ParamSet, ExcelApp xlsApp, bool isMcMode)
        {

            if (_actionMap.ContainsKey(checkboxName))
            {
                return _actionMap[checkboxName];
            }


            string cnv_str;
            string asm_str;
            Assembly asm;
            Type type;

            // For example, the name CheckBox107 gives
            // MelbeNor.estAction.checkBoxActions.CheckBox107CheckAction.
            cnv_str = "MelbeNor.estAction.checkBoxActions." + checkboxName + "CheckAction"; 
            asm_str = "MelbeNor";

            asm = Assembly.Load(asm_str);

            IfCheckBoxAction inst = null;

            try
            {
                // If no such type exists, CreateInstance returns null and SetParam then throws.
                // The catch swallows this, so the caller gets null and nothing is cached.
                inst = (IfCheckBoxAction)asm.CreateInstance(cnv_str);

                inst.SetParam(a6ParamSet, xlsApp, isMcMode);

                // Add runs only after SetParam succeeds, so an instance whose SetParam throws is
                // returned but never cached.
                _actionMap.Add(checkboxName, inst);
            }
            catch (Exception)
            {
                
            }

            return inst;
        }
    }
}
