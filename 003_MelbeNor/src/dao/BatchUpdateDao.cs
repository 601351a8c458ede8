/*
 * Prepares one parameterised OLE DB command on the base DAO's current connection and transaction,
 * then runs it as often as needed with new values. Init must run before Execute; it builds the
 * command and keeps each parameter in a map by name. Execute writes values for known names and
 * returns the affected row count, and a parameter left out of a call keeps its previous value.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using SOLDEVIA.Dao;
using SOLDEVIA.Dto;
using SOLDEVIA.Environment;

namespace MelbeNor.dao
{
    /// <summary>
    /// 一括でUPDATEを実行してくれるためのDAOクラス。
    /// </summary>
    public class BatchUpdateDao : BaseDao
    {
        /// <summary>
        /// 一括でUPDATEするためのコマンド
        /// </summary>
        private OleDbCommand _cmd;

        /// <summary>
        /// Points at the same OleDbParameter objects the command holds, so assigning Value through
        /// the map changes what the next execution sends.
        /// </summary>
        private Dictionary<string, OleDbParameter> _paramMap = new Dictionary<string, OleDbParameter>();


        /// <summary>
        /// 一括更新用のDao初期化
        /// </summary>
        /// <param name="sqlTemplate">更新SQL</param>
        /// <param name="paramNameList">更新SQLにて使用するパラメータ名リスト</param>
        /// <param name="paramType">更新SQLにてバインドする値タイプのリスト</param>
        public void Init(string sqlTemplate, List<string> paramNameList, List<OleDbType> paramType)
        {
            IDBConnector con = this.GetDbConnection();
            _cmd = new OleDbCommand(sqlTemplate,
                (OleDbConnection)con.GetConnection(),
                (OleDbTransaction)con.GetTransaction());


            // paramType is read by the same index, so it needs at least as many entries as
            // paramNameList; the OLE DB provider binds by position, so names must follow the order
            // of the ? placeholders in the SQL.
            for (int i = 0; i < paramNameList.Count; i++)
            {
                OleDbParameter tmp = new OleDbParameter(
                    paramNameList[i],
                    paramType[i]
                    );
                _cmd.Parameters.Add(tmp);
                // A duplicate name adds two parameters to the command, but the map keeps only the
                // later one, so Execute can set only that one.
                _paramMap[paramNameList[i]] = tmp;
            }
        }


        /// <summary>
        /// DAO設定前に作成したSQLを実行する
        /// </summary>
        /// <param name="paramList">SQLパラメータリスト</param>
        /// <returns>SQL影響行数</returns>
        public int Execute(List<SqlParam> paramList)
        {
            // パラメータ
            for (int i = 0; i < paramList.Count; i++)
            {
                if (_paramMap.ContainsKey(paramList[i].Name))
                {
                    // 同一パラメータNameを持つパラメータのみを処理対象とする。
                    OleDbParameter tmp = _paramMap[paramList[i].Name];

                    // Char takes the text as given; Double and Integer go through decimal.Parse,
                    // e.g. "12.5" becomes 12.5m and "" throws FormatException; a parameter of any
                    // other type is never assigned.
                    if (tmp.OleDbType == OleDbType.Char)
                    {
                        tmp.Value = paramList[i].Value;
                    }
                    else if (tmp.OleDbType == OleDbType.Double || tmp.OleDbType == OleDbType.Integer)
                    {
                        tmp.Value = decimal.Parse(paramList[i].Value);
                    }
                }
            }

            int rtn = _cmd.ExecuteNonQuery();
            return rtn;
        }
    }
}
