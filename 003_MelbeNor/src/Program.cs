using System;
using System.IO;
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
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }
    }
}
