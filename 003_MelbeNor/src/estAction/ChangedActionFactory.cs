using System;
using System.Reflection;

namespace MelbeNor.estAction
{
    /// <summary>
    /// 数値変更アクションファクトリー
    /// </summary>
    public class ChangedActionFactory
    {
        /// <summary>
        /// 自分自身の参照を保持する
        /// </summary>
        private static ChangedActionFactory _inst;

        private ChangedActionFactory()
        {
        }

        /// <summary>
        /// インスタンス生成。セル番地をキーにインスタンスを取得する。
        /// </summary>
        /// <returns></returns>
        public static IfChangeAction GetActionInstance(string componentId)
        {
            // The factory is created lazily on first use. The check is not locked, so it assumes
            // calls come from the UI thread only.
            if (_inst == null)
            {
                _inst = new ChangedActionFactory();
            }

            IfChangeAction action = _inst.CreateActionInst(componentId);

            return action;
        }

        /// <summary>
        /// リフレクションを利用して、インスタンスを作成
        /// </summary>
        /// <param name="id">セル番地</param>
        /// <returns>アクションクラス</returns>
        private IfChangeAction CreateActionInst(string id)
        {
            // Action classes are found by naming convention: "CbPL005" resolves to
            // MelbeNor.estAction.CbPL005ChgAction. Renaming a class breaks its lookup silently.
            string className = "MelbeNor.estAction."+ id + "ChgAction";
            string assemblyName = "MelbeNor";
            Assembly asm = Assembly.Load(assemblyName);
            IfChangeAction inst = null;
            try
            {
                // Returns null when no class has that name, and a failed cast is swallowed, so
                // callers must handle null.
                inst = (IfChangeAction)asm.CreateInstance(className);
            }
            catch (Exception)
            {
            }
            return inst;
        }
    }
}
