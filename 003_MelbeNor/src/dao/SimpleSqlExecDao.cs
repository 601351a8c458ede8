/*
 * Passes a SQL definition id with its parameters, or a raw SQL string, on to BaseDao for
 * execution. Queries come back as a DataTable, and updates as the integer count that BaseDao
 * reports.
 */
using System;
using System.Data;
using System.Collections.Generic;
using SOLDEVIA.Dao;
using SOLDEVIA.Dto;

namespace MelbeNor.dao
{
	/// <summary>
	/// SQL定義を使用して実行を行うためのクラス
	/// </summary>
	class SimpleSqlExecDao : BaseDao
	{
		public DataTable ExecSelect(String sqlId, List<SqlParam> param)
		{
			DataTable table = (DataTable)ExecuteQuery(sqlId, param);
			return table;
		}

		public int ExecUpdate(String sqlId, List<SqlParam> param)
		{
			int num = ExecuteUpdate(sqlId, param);
			return num;
		}

		public int ExecUpdateSqlDirectly(String sql)
		{
			int num=ExecuteUpdateSql(sql);
			return num;
		}
	}
}
