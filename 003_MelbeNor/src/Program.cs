/*
 * Starts the application by pointing the environment settings at the executable's folder, bringing
 * the database up to date and then running the main form. When the main form closes, any form that
 * was seen open but is now hidden and not yet disposed is disposed on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SOLDEVIA.AppLogic;
using SOLDEVIA.Environment;
using MelbeNor.app;
using MelbeNor.frm;

namespace MelbeNor
{
    /// <summary>
    /// アプリケーションの開始点
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            // 環境設定はアプリケーションフォルダのConfig配下から読む
            EnvInfoManager.SetAppBasePath(Path.GetDirectoryName(Application.ExecutablePath), @"Config\QUANOBEX.config");

            // データベースを最新バージョンへ更新する
            DbUpdateApp dbApp = (DbUpdateApp)AppLogicFactory.GetInstance("MelbeNor", "MelbeNor.app.DbUpdateApp");
            dbApp.UpdateDb();

            Application.EnableVisualStyles();
            // This has to run before the first window is created, which is why it comes after the
            // database update and before new Form1().
            Application.SetCompatibleTextRenderingDefault(false);
            // 閉じた後も破棄されていないダイアログやメッセージボックスは、終了時にファイナライザが順不同で破棄し、
            // 先に破棄されたフォントでレイアウトして落ちる。表示したフォームを覚えておき、終了時にUIスレッドで破棄する
            HashSet<Form> shown = new HashSet<Form>();
            // Each idle pass adds whatever forms are open. A form that was open during any pass
            // stays in the set after it closes, and the set ignores repeats.
            Application.Idle += (s, e) => shown.UnionWith(Application.OpenForms.Cast<Form>());
            Form1 main = new Form1();
            main.FormClosed += (s, e) =>
            {
                foreach (Form f in shown.Where(f => f != main && !f.Visible && !f.IsDisposed).ToList())
                {
                    f.Dispose();
                }
            };
            Application.Run(main);
        }
    }
}
