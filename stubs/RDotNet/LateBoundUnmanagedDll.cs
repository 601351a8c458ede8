// R.NET (RDotNet) の LateBoundUnmanagedDll の代わり: R の DLL フォルダを覚えておくだけ。
// そのフォルダから REngine が Rscript を探す。
namespace RDotNet
{
    public static class LateBoundUnmanagedDll
    {
        internal static string DllDirectory { get; private set; }

        public static void SetDllDirectory(string path)
        {
            DllDirectory = path;
        }
    }
}
