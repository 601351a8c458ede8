// System.Data.OleDb.OleDbCommand の代わり: SQL を Mono.Data.Sqlite で実行し、列は Access と同じ CLR 型で返す
// （LONG/INTEGER/COUNTER は Int32、SMALLINT は Int16、DOUBLE は Double）。SQLite に無い ALTER COLUMN だけ置き換える。
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbCommand
    {
        private static readonly Regex AlterColumn = new Regex(
            @"^\s*alter\s+table\s+(\w+)\s+alter\s+column\s+(\w+)\s+(.+?)\s*;?\s*$",
            RegexOptions.IgnoreCase | RegexOptions.Singleline);

        private static readonly Regex Query = new Regex(@"^\s*(select|with|pragma)\b", RegexOptions.IgnoreCase);

        private readonly OleDbParameterCollection _parameters = new OleDbParameterCollection();

        private readonly OleDbConnection _connection;
        private readonly OleDbTransaction _transaction;

        public OleDbCommand(string cmdText, OleDbConnection connection, OleDbTransaction transaction)
        {
            CommandText = cmdText;
            _connection = connection;
            _transaction = transaction;
        }

        public string CommandText { get; set; }

        /// <summary>SQL 中の ? に順番にバインドされる。</summary>
        public OleDbParameterCollection Parameters { get { return _parameters; } }

        public int ExecuteNonQuery()
        {
            Match m = AlterColumn.Match(CommandText);
            if (m.Success)
            {
                return AlterColumnType(m.Groups[1].Value, m.Groups[2].Value, m.Groups[3].Value);
            }
            bool began;
            using (SqliteCommand cmd = CreateSqliteCommand(out began))
            {
                try
                {
                    return cmd.ExecuteNonQuery();
                }
                catch
                {
                    // 失敗した文がトランザクションの最初の書込みなら、SQLite のロックをすぐ放す
                    // （Access と同じく失敗した文は何も残さない）
                    if (began)
                    {
                        _transaction.UndoBegin();
                    }
                    throw;
                }
            }
        }

        /// <summary>
        /// 結果を dataTable に読み込み、行数を返す。式の列は値の型から決める（整数は Int32）。
        /// </summary>
        internal int Fill(DataTable dataTable)
        {
            bool began;
            using (SqliteCommand cmd = CreateSqliteCommand(out began))
            using (SqliteDataReader reader = cmd.ExecuteReader())
            {
                int n = reader.FieldCount;
                Type[] types = new Type[n];
                bool[] isExpr = new bool[n];
                for (int i = 0; i < n; i++)
                {
                    types[i] = ClrType(reader.GetDataTypeName(i));
                    isExpr[i] = types[i] == null;
                }
                List<object[]> rows = new List<object[]>();
                while (reader.Read())
                {
                    object[] row = new object[n];
                    for (int i = 0; i < n; i++)
                    {
                        object v = reader.GetValue(i);
                        if (v is long)
                        {
                            v = checked((int)(long)v);
                        }
                        // 式の列: 整数と実数が混ざれば Double
                        if (isExpr[i] && !(v is DBNull) && (types[i] == null || (types[i] == typeof(int) && v is double)))
                        {
                            types[i] = v.GetType();
                        }
                        row[i] = v;
                    }
                    rows.Add(row);
                }

                DataColumn[] cols = new DataColumn[n];
                for (int i = 0; i < n; i++)
                {
                    string name = reader.GetName(i);
                    string unique = name;
                    for (int k = 1; dataTable.Columns.Contains(unique); k++)
                    {
                        unique = name + k;
                    }
                    cols[i] = dataTable.Columns.Add(unique, types[i] ?? typeof(object));
                }

                dataTable.BeginLoadData();
                foreach (object[] row in rows)
                {
                    DataRow dr = dataTable.NewRow();
                    for (int i = 0; i < n; i++)
                    {
                        object v = row[i];
                        if (!(v is DBNull) && v.GetType() != cols[i].DataType && cols[i].DataType != typeof(object))
                        {
                            v = Convert.ChangeType(v, cols[i].DataType, CultureInfo.InvariantCulture);
                        }
                        dr[cols[i]] = v;
                    }
                    dataTable.Rows.Add(dr);
                }
                dataTable.EndLoadData();
                return rows.Count;
            }
        }

        /// <summary>Access の宣言型名に当たる CLR 型。式の列（宣言型なし）は null。</summary>
        private static Type ClrType(string declType)
        {
            string t = (declType ?? "").Trim().ToUpperInvariant();
            int p = t.IndexOf('(');
            if (p >= 0)
            {
                t = t.Substring(0, p).Trim();
            }
            switch (t)
            {
                case "":
                    return null;
                case "COUNTER":
                case "LONG":
                case "INTEGER":
                case "INT":
                    return typeof(int);
                case "SMALLINT":
                    return typeof(short);
                case "DOUBLE":
                    return typeof(double);
                // Every other declared type, DATETIME, CURRENCY and BIT among them, comes back as
                // String here, whereas OleDb over Access returns DateTime, Decimal and Boolean for
                // such columns.
                default:
                    return typeof(string);
            }
        }

        private SqliteCommand CreateSqliteCommand(out bool began)
        {
            SqliteConnection conn = _connection == null ? null : _connection.Sqlite;
            if (conn == null)
            {
                throw new InvalidOperationException("ExecuteNonQuery requires an open and available Connection.");
            }
            // 完了したトランザクションは OleDb と同じく無視する
            began = _transaction != null && _transaction.Connection == _connection && !Query.IsMatch(CommandText)
                && _transaction.BeginWrite();
            // A command with no transaction still runs while the connection has one pending, and a
            // transaction from another connection is ignored, where System.Data.OleDb throws
            // InvalidOperationException in both cases.
            SqliteCommand cmd = new SqliteCommand(CommandText, conn);
            foreach (OleDbParameter p in _parameters)
            {
                SqliteParameter sp = new SqliteParameter();
                sp.Value = p.Value ?? DBNull.Value;
                cmd.Parameters.Add(sp);
            }
            return cmd;
        }

        /// <summary>
        /// SQLite には列の型変更が無い。長さだけの変更など CLR 型が変わらない場合は何もしない
        /// （SQLite は文字列長を制限しないので結果は同じ）。
        /// </summary>
        private int AlterColumnType(string table, string column, string newType)
        {
            using (SqliteCommand cmd = new SqliteCommand("PRAGMA table_info(\"" + table.Replace("\"", "\"\"") + "\")", _connection.Sqlite))
            using (SqliteDataReader r = cmd.ExecuteReader())
            {
                while (r.Read())
                {
                    if (string.Equals((string)r["name"], column, StringComparison.OrdinalIgnoreCase))
                    {
                        if (ClrType((string)r["type"]) == ClrType(newType))
                        {
                            return 0;
                        }
                        // A real change of type always throws NotSupportedException here, whereas
                        // Access through OleDb converts the column.
                        throw new NotSupportedException("ALTER COLUMN " + column + " " + newType + ": the column type cannot be changed.");
                    }
                }
            }
            throw new InvalidOperationException("no such column: " + table + "." + column);
        }
    }
}
