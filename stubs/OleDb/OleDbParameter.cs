// System.Data.OleDb.OleDbParameter / OleDbParameterCollection / OleDbType の代わり:
// 位置パラメータ（?）の値を SQLite に渡すためだけのもの。
using System.Collections.Generic;

namespace System.Data.OleDb
{
    /// <summary>
    /// Only three of the library's members exist here.
    /// </summary>
    public enum OleDbType
    {
        Integer = 3,
        Double = 5,
        Char = 129
    }

    public sealed class OleDbParameter
    {
        public OleDbParameter(string name, OleDbType dataType)
        {
            ParameterName = name;
            OleDbType = dataType;
        }

        public string ParameterName { get; set; }

        public OleDbType OleDbType { get; set; }

        public object Value { get; set; }
    }

    public sealed class OleDbParameterCollection : List<OleDbParameter>
    {
    }
}
