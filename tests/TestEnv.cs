/*
 * Gives each test a fresh application environment: a temp folder holding the output's Config files
 * and a copy of a database. That database is built once per process from the bundled SQL schema
 * and upgraded by the app's DbUpdate logic. The upgraded file's path is cached in a static field,
 * and Setup changes the process current directory; the assembly-wide disabling of parallel tests
 * keeps these from racing.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Mono.Data.Sqlite;
using SOLDEVIA.AppLogic;
using SOLDEVIA.Environment;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MelbeNor.Tests
{
    /// <summary>
    /// テスト用の環境：同梱のスキーマから作ったDB（UpdateDbで最新化したもの）の新しいコピーに
    /// EnvInfoManagerを向ける。設定ファイル・テンプレートはテストの出力フォルダにある。
    /// </summary>
    internal static class TestEnv
    {
        /// <summary>
        /// Stays null until the first Setup finishes. Later calls copy this file instead of
        /// rebuilding and upgrading it.
        /// </summary>
        private static string _upgradedDb;

        public static string OutDir
        {
            get { return AppDomain.CurrentDomain.BaseDirectory; }
        }

        /// <summary>新しいDBと作業フォルダを用意し、そのフォルダを返す</summary>
        public static string Setup()
        {
            Directory.SetCurrentDirectory(OutDir);
            if (_upgradedDb == null)
            {
                string first = NewBase();
                using (var conn = new SqliteConnection("Data Source=" + Path.Combine(first, "DB", "MelbeNor.db")))
                {
                    conn.Open();
                    using (var cmd = conn.CreateCommand())
                    {
                        // The whole schema script runs as a single command text.
                        cmd.CommandText = File.ReadAllText(Path.Combine(OutDir, "DB", "MelbeNor.sql"));
                        cmd.ExecuteNonQuery();
                    }
                }
                Use(first);
                // UpdateDbはバージョンアップ完了をメッセージで知らせる
                CloseDialogs(() => App<MelbeNor.app.DbUpdateApp>().UpdateDb());
                // Pooled connections are cleared so the upgraded file is released before it is
                // copied.
                SqliteConnection.ClearAllPools();
                _upgradedDb = Path.Combine(first, "DB", "MelbeNor.db");
            }
            string dir = NewBase();
            // Every Setup call gets its own copy, so changes one test makes to its database don't
            // reach later Setup calls.
            File.Copy(_upgradedDb, Path.Combine(dir, "DB", "MelbeNor.db"));
            Use(dir);
            return dir;
        }

        public static T App<T>()
        {
            return (T)AppLogicFactory.GetInstance("MelbeNor", typeof(T).FullName);
        }

        /// <summary>処理中に開いたメッセージボックスなどを閉じながら処理を実行する</summary>
        public static void CloseDialogs(Action action)
        {
            // The timer first fires after 300 ms and then every 300 ms on a pool thread. Each
            // time, it asks every open form to close through BeginInvoke on that form's own
            // thread. Disposing the timer once action returns stops the polling.
            using (new System.Threading.Timer(_ =>
            {
                foreach (Form f in Application.OpenForms)
                {
                    f.BeginInvoke((Action)(() => f.Close()));
                }
            }, null, 300, 300))
            {
                action();
            }
        }

        private static string NewBase()
        {
            // The N format gives 32 hex digits without hyphens, so each folder name is unique.
            string dir = Path.Combine(Path.GetTempPath(), "melbenor-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "DB"));
            Directory.CreateDirectory(Path.Combine(dir, "Config"));
            // Only the top-level files of Config are copied; subfolders are not.
            foreach (string f in Directory.GetFiles(Path.Combine(OutDir, "Config")))
            {
                File.Copy(f, Path.Combine(dir, "Config", Path.GetFileName(f)));
            }
            return dir;
        }

        private static void Use(string dir)
        {
            EnvInfoManager.UnloadEnvironmentInfo();
            // The config path is given relative to the new base folder.
            EnvInfoManager.SetAppBasePath(dir, @"Config\QUANOBEX.config");
        }
    }
}
