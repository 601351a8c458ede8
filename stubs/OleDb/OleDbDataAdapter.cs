// System.Data.OleDb.OleDbDataAdapter の代わり: SELECT の結果を DataTable に読み込むだけ。
namespace System.Data.OleDb
{
    /// <summary>
    /// Only Fill exists here.
    /// </summary>
    public sealed class OleDbDataAdapter
    {
        private readonly OleDbCommand _selectCommand;

        public OleDbDataAdapter(OleDbCommand selectCommand)
        {
            _selectCommand = selectCommand;
        }

        /// <summary>読み込んだ行数を返す。</summary>
        public int Fill(DataTable dataTable)
        {
            return _selectCommand.Fill(dataTable);
        }
    }
}
