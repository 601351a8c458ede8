/*
 * Declares the data-access operations, each addressed by a SQL ID with a SqlParam list except
 * ExecuteUpdateSql, which takes SQL text, plus Initialize and GetDbConnection for the
 * IDBConnector. The interface has no access modifier, so it is internal to its assembly.
 */
using System.Data.Common;
using System.Collections.Generic;
using SOLDEVIA.QUANOBEXException;
using SOLDEVIA.Common;
using SOLDEVIA.Dto;
using SOLDEVIA.Environment;

namespace SOLDEVIA.Dao
{
    /// <summary>
    /// DB操作群のインタフェースを定義している
    /// </summary>
	interface IDbProcessAdapter
{
		int ExceuteDelete(string sqlId, List<SqlParam> param);
		int ExecuteCount(string sqlId, List<SqlParam> param);
        int ExecuteInsert(string sqlId, List<SqlParam> param);
        object ExecuteQuery(string sqlId, List<SqlParam> param);
        List<object> ExecuteQueryList(string sqlId, List<SqlParam> param);
        int ExecuteUpdate(string sqlId, List<SqlParam> param);
        int ExecuteUpdateSql(string sql);
        void Initialize(IDBConnector conn);
		IDBConnector GetDbConnection();
}
}
