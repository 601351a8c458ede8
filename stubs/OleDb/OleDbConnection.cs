// System.Data.OleDb.OleDbConnection (Access) の代わり: 接続文字列の Data Source のファイルを
// Mono.Data.Sqlite で SQLite データベースとして開く。
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbConnection : DbConnection
    {
        private string _connectionString;

        /// <summary>開いている SQLite 接続（閉じている間は null）</summary>
        internal SqliteConnection Sqlite;

        /// <summary>実行中のトランザクション（無ければ null）</summary>
        internal OleDbTransaction Transaction;

        public OleDbConnection(string connectionString)
        {
            _connectionString = connectionString;
        }

        public override string ConnectionString
        {
            get { return _connectionString; }
            set { _connectionString = value; }
        }

        public override string Database { get { return ""; } }

        /// <summary>接続文字列の Data Source の値（ファイルパス）</summary>
        public override string DataSource
        {
            get
            {
                foreach (string part in (_connectionString ?? "").Split(';'))
                {
                    int eq = part.IndexOf('=');
                    if (eq > 0 && part.Substring(0, eq).Trim().Equals("Data Source", StringComparison.OrdinalIgnoreCase))
                    {
                        return part.Substring(eq + 1).Trim();
                    }
                }
                return "";
            }
        }

        public override string ServerVersion { get { return SqliteConnection.SQLiteVersion; } }

        public override ConnectionState State
        {
            get { return Sqlite == null ? ConnectionState.Closed : Sqlite.State; }
        }

        public override void ChangeDatabase(string databaseName)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Access と同じくファイルが無ければ失敗する。他の接続の書込みロックは数秒待つ。
        /// </summary>
        public override void Open()
        {
            // State is not checked first, so calling Open on an open connection opens a new SQLite
            // connection in place of the old one without closing it, where System.Data.OleDb
            // throws InvalidOperationException.
            SqliteConnectionStringBuilder sb = new SqliteConnectionStringBuilder();
            sb.DataSource = DataSource;
            sb.FailIfMissing = true;
            sb.DefaultTimeout = 5;
            SqliteConnection conn = new SqliteConnection(sb.ToString());
            conn.Open();
            Sqlite = conn;
        }

        public override void Close()
        {
            if (Sqlite != null)
            {
                Sqlite.Close();
                Sqlite = null;
            }
            Transaction = null;
        }

        /// <summary>OleDb と同じく並行トランザクションは持てない。</summary>
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            if (Sqlite == null)
            {
                throw new InvalidOperationException("The connection is not open.");
            }
            if (Transaction != null)
            {
                throw new InvalidOperationException("OleDbConnection does not support parallel transactions.");
            }
            Transaction = new OleDbTransaction(this);
            return Transaction;
        }

        protected override DbCommand CreateDbCommand()
        {
            // CreateCommand throws here, unlike System.Data.OleDb, where it returns a new
            // OleDbCommand for this connection.
            throw new NotSupportedException();
        }
    }
}
