// R.NET (RDotNet) の REngine の代わり: 式を Debian の R (Rscript) で評価し、R が計算した数値を返す。
// Rscript は SetDllDirectory のフォルダ (またはその親) から探し、無ければ PATH の Rscript を使う。
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace RDotNet
{
    public class REngine
    {
        private static readonly Dictionary<string, REngine> _instances = new Dictionary<string, REngine>();

        private readonly string _rscript;

        private REngine(string rscript)
        {
            _rscript = rscript;
        }

        public static REngine GetInstanceFromID(string id)
        {
            lock (_instances)
            {
                REngine engine;
                return _instances.TryGetValue(id, out engine) ? engine : null;
            }
        }

        public static REngine CreateInstance(string id, string dll)
        {
            string dir = dll != null ? Path.GetDirectoryName(dll) : LateBoundUnmanagedDll.DllDirectory;
            REngine engine = new REngine(FindRscript(dir));
            lock (_instances)
            {
                _instances[id] = engine;
            }
            return engine;
        }

        // RSys は Windows 形式 (例: /usr/lib/R\bin\x64) で渡すので区切りを直し、そのフォルダと親を見る
        private static string FindRscript(string dir)
        {
            if (dir != null)
            {
                dir = dir.Replace('\\', Path.DirectorySeparatorChar);
                foreach (string d in new[] { dir, Path.GetDirectoryName(dir) })
                {
                    if (d != null && File.Exists(Path.Combine(d, "Rscript")))
                    {
                        return Path.Combine(d, "Rscript");
                    }
                }
            }
            return "Rscript";
        }

        /// <summary>
        /// 式 (複数行可) を Rscript で評価し、最後の値を double として 17 桁で受け取る。
        /// R がエラーで終わった場合は R のメッセージで例外を投げる。
        /// </summary>
        public SymbolicExpression EagerEvaluate(string statement)
        {
            // Each call starts a separate Rscript process, so nothing assigned in one statement is
            // still defined in the next. The library's engine keeps one R session across calls.
            string script = Path.GetTempFileName();
            try
            {
                File.WriteAllText(script, "x <- {\n" + statement + "\n}\ncat(sprintf(\"%.17g\", as.double(x)), sep = \"\\n\")\n");
                ProcessStartInfo psi = new ProcessStartInfo(_rscript, "--vanilla \"" + script + "\"");
                psi.UseShellExecute = false;
                psi.RedirectStandardOutput = true;
                psi.RedirectStandardError = true;
                using (Process p = Process.Start(psi))
                {
                    var err = p.StandardError.ReadToEndAsync();
                    string output = p.StandardOutput.ReadToEnd();
                    p.WaitForExit();
                    if (p.ExitCode != 0)
                    {
                        throw new InvalidOperationException("R: " + statement + ": " + err.Result.Trim());
                    }
                    return new SymbolicExpression(output.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries));
                }
            }
            finally
            {
                File.Delete(script);
            }
        }
    }
}
