/*
 * Lazily sets up one shared R engine for the process through R.NET. The first getREngine call
 * creates the singleton and locates R's binary folder from the registry. It then adds that folder
 * to the Path variable and the DLL search directory, and fetches or creates the engine under a
 * fixed ID. Later calls return the stored engine without repeating setup.
 */
using System;
using RDotNet;
using System.IO;

using Microsoft.Win32;

using System.Windows.Forms;

namespace MelbeNor.env
{
    class RSys
    {
        static RSys _inst;

        REngine _rEng;


        private RSys()
        {
        }

        public static REngine getREngine()
        {
            if (_inst == null)
            {
                // _inst is assigned before setup runs, so if setREngine fails, later calls skip
                // setup and return the engine field as it was left.
                _inst = new RSys();
                _inst.setREngine();
            }

            return _inst._rEng;
        }

        public static void close()
        {
        }

        private void setREngine()
        {
            try
            {
                String rpath = getRPath();
                String cur_path = System.Environment.GetEnvironmentVariable("Path");
                // Appends only when the folder is not already on Path, so Path does not grow with
                // duplicates.
                if (cur_path.IndexOf(rpath) < 0)
                {
                    cur_path = cur_path + ";" + rpath;
                    System.Environment.SetEnvironmentVariable("Path", cur_path);
                }

                RDotNet.LateBoundUnmanagedDll.SetDllDirectory(rpath);

                _rEng = REngine.GetInstanceFromID("MelbeNorRDotNet");
                // Reuses an engine already registered under this ID in the process before creating
                // a new one.
                if (_rEng == null)
                {
                    REngine.CreateInstance("MelbeNorRDotNet", null);
                    _rEng = REngine.GetInstanceFromID("MelbeNorRDotNet");
                }
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show("error:" + e.ToString());
            }
        }

        private string getRPath()
        {
            RegistryKey rCoreKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\R-core");
            if (rCoreKey == null)
            {
                MessageBox.Show("Registry key for R-core not found.");
                return null;
            }

            // A pointer size of 8 bytes means a 64-bit process, which selects the R64 key and the
            // x64 binaries; otherwise the R key and i386 are used.
            bool arch64 = IntPtr.Size == 8;
            string subKeyInstalledDir = "InstallPath";
            RegistryKey mainKey = rCoreKey.OpenSubKey(arch64 ? "R64" : "R");
            if (mainKey == null)
            {
                throw new ApplicationException("Registry key is not found.");
            }

            string installedDir = (string)mainKey.GetValue(subKeyInstalledDir);
            // An InstallPath of C:\R yields C:\R\bin\x64 in a 64-bit process and C:\R\bin\i386 in
            // a 32-bit one.
            installedDir += @"\bin";
            if (arch64)
            {
                installedDir += @"\x64";
            }
            else
            {
                installedDir += @"\i386";
            }
            return installedDir;
        }
    }
}
