// System.Data.OleDb.OleDbTransaction の代わり: SQLite のトランザクションは最初の書込み文の直前に
// BEGIN IMMEDIATE で始める（読むだけのトランザクションは他の接続をロックしない。Access/Jet に近い）。
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbTransaction : DbTransaction
    {
        private OleDbConnection _conn;
        private bool _started;

        internal OleDbTransaction(OleDbConnection conn)
        {
            _conn = conn;
        }

        /// <summary>完了後は null（OleDb と同じ）</summary>
        protected override DbConnection DbConnection { get { return _conn; } }

        /// <summary>
        /// Fixed at ReadCommitted here. The library reports the level the transaction was begun
        /// with.
        /// </summary>
        public override IsolationLevel IsolationLevel { get { return IsolationLevel.ReadCommitted; } }

        /// <summary>書込み文の前に呼ばれ、まだなら SQLite のトランザクションを始めて true を返す。</summary>
        internal bool BeginWrite()
        {
            if (_started)
            {
                return false;
            }
            Exec("BEGIN IMMEDIATE");
            _started = true;
            return true;
        }

        /// <summary>最初の書込みが失敗したとき、始めたばかりの SQLite のトランザクションを戻す。</summary>
        internal void UndoBegin()
        {
            Exec("ROLLBACK");
            _started = false;
        }

        public override void Commit()
        {
            End("COMMIT");
        }

        public override void Rollback()
        {
            End("ROLLBACK");
        }

        private void End(string sql)
        {
            if (_conn == null)
            {
                throw new InvalidOperationException("This OleDbTransaction has completed; it is no longer usable.");
            }
            try
            {
                if (_started)
                {
                    try
                    {
                        Exec(sql);
                    }
                    catch
                    {
                        // 確定できなかった SQLite のトランザクションを接続に残さない
                        if (sql != "ROLLBACK") Exec("ROLLBACK");
                        throw;
                    }
                }
            }
            finally
            {
                _conn.Transaction = null;
                _conn = null;
            }
        }

        private void Exec(string sql)
        {
            using (SqliteCommand cmd = new SqliteCommand(sql, _conn.Sqlite))
            {
                cmd.ExecuteNonQuery();
            }
        }
    }
}
