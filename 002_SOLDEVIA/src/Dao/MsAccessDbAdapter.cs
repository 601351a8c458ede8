using System;
using System.Collections.Generic;
using System.Data;
using System.Collections;
using System.Reflection;

using SOLDEVIA.Environment;
using SOLDEVIA.QUANOBEXException;
using System.Data.OleDb;
using SOLDEVIA.Dto;
using SOLDEVIA.Common;

namespace SOLDEVIA.Dao
{
    /// <summary>
    /// Runs SQL templates looked up by sqlId over OLE DB. Initialize must be called before any
    /// Execute method, because _conn starts as null.
    /// </summary>
    class MsAccessDbAdapter : IDbProcessAdapter
    {
        private IDBConnector _conn = null;
        public MsAccessDbAdapter()
        {
            _conn = null;
        }

        /// <summary>
        /// The connector is owned by the caller. This adapter never opens, commits or closes it.
        /// </summary>
        public void Initialize(IDBConnector conn)
        {
            _conn = conn;
        }

        /// <summary>
        /// implement getting a db connection object
        /// </summary>
        /// <returns></returns>
        public IDBConnector GetDbConnection()
        {
            return _conn;
        }

        /// <summary>
        /// This method deletes data from an MS-Access database.
        /// </summary>
        /// <param name="sqlId">The sql ID is based on sql Id in XML file.</param>
        /// <param name="param">Parameter required for the delete process</param>
        /// <returns>The number of rows that were deleted</returns>
        public int ExceuteDelete(string sqlId, List<SqlParam> param)
        {
            // The command is built outside the try, so a failure resolving the SQL text surfaces
            // as the DaoException from GetSqlText, without parameter trace info.
            OleDbCommand oleDbCommand = CreateDataBaseCmd(sqlId, param);

            try
            {
                return oleDbCommand.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // Trace info lists each parameter by name, plus the SQL text resolved a second
                // time. If building it fails, for example because two parameters share a name and
                // Hashtable.Add throws, that exception replaces the one being reported.
                Hashtable errInfo = CreateErrorTraceInfo(sqlId, param);

                // The command text is added only when no parameter already uses this key.
                if (errInfo["Exec-SQL:"] == null)
                {
                    errInfo.Add("Exec-SQL:", oleDbCommand.CommandText);
                }
                
                throw new DaoException(CommonConst.ERR_MSG_DATA_ACCESS_ERROR, null, errInfo, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// This method executes the given sql against an MS-Access database.
        /// </summary>
        /// <param name="sql">The sql text to execute</param>
        /// <returns>The number of rows that were affected</returns>
        public int ExecuteUpdateSql(string sql)
        {
            int result = 0;

            try
            {
                _conn.GetConnection();
                // The command is enlisted in the connector's current transaction, so it commits or
                // rolls back with the rest of the work on that connector.
                OleDbCommand cmd = new OleDbCommand(sql
                                                    , (OleDbConnection)_conn.GetConnection()
                                                    , (OleDbTransaction)_conn.GetTransaction());
                result = cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                Hashtable errInfo = new Hashtable();
                errInfo.Add("Exec-SQL:", sql);
                throw new DaoException(CommonConst.ERR_MSG_DATA_ACCESS_ERROR, null, errInfo, MethodBase.GetCurrentMethod().Name, ex);
            }

            return result;
        }

        /// <summary>
        /// This method executes a count process to an MS-Access database.
        /// It is possible to use only a where clause as the SQL,
        /// While it is not possible to offer acceptable function only with where clause,
        /// since three or more tables combine data to retrieve.
        /// So this mothod doesn't often use, it is recommended to use executeQuery method.
        /// </summary>
        /// <param name="sqlId">The sql ID is based on sql Id in XML file.</param>
        /// <param name="param">Parameter required for the count process</param>
        /// <returns>Row Count</returns>
        public int ExecuteCount(string sqlId, List<SqlParam> param)
        {
            OleDbCommand oleDbCommand = CreateDataBaseCmd(sqlId, param);
            OleDbDataAdapter adapter = new OleDbDataAdapter(oleDbCommand);

            try
            {
                // The result is the number of rows Fill loaded, not a value read from the result.
                // A query like SELECT COUNT(*) returns 1 here, whatever the count.
                return adapter.Fill(new DataTable());
            }
            catch (Exception ex)
            {
                Hashtable errInfo = CreateErrorTraceInfo(sqlId, param);

                if (errInfo["Exec-SQL:"] == null)
                {
                    errInfo.Add("Exec-SQL:", oleDbCommand.CommandText);
                }

                throw new DaoException(CommonConst.ERR_MSG_DATA_ACCESS_ERROR, null, errInfo, MethodBase.GetCurrentMethod().Name, ex);
            }
        }


        /// <summary>
        /// This method inserts data into an MS-Access database.
        /// </summary>
        /// <param name="sqlId">The sql ID is based on sql Id in XML file.</param>
        /// <param name="param">Parameter required for the insert process</param>
        /// <returns>The number of rows that inserted</returns>
        public int ExecuteInsert(string sqlId, List<SqlParam> param)
        {
            OleDbCommand oleDbCommand = CreateDataBaseCmd(sqlId, param);

            try
            {
                return oleDbCommand.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                Hashtable errInfo = CreateErrorTraceInfo(sqlId, param);

                if (errInfo["Exec-SQL:"] == null)
                {
                    errInfo.Add("Exec-SQL:", oleDbCommand.CommandText);
                }

                throw new DaoException(CommonConst.ERR_MSG_DATA_ACCESS_ERROR, null, errInfo, MethodBase.GetCurrentMethod().Name, ex);
            }
        }


        /// <summary>
        /// This method executes a select process to an MS-Access database.
        /// </summary>
        /// <param name="sqlId">The sql ID is based on sql Id in XML file.</param>
        /// <param name="param">Parameter required for the select process</param>
        /// <returns>The result of the SQL-select process</returns>
        public Object ExecuteQuery(string sqlId, List<SqlParam> param)
        {
            OleDbCommand oleDbCommand = CreateDataBaseCmd(sqlId, param);

            OleDbDataAdapter adapter = new OleDbDataAdapter(oleDbCommand);
            DataTable result = new DataTable();

            try
            {
                adapter.Fill(result);
            }
            catch (Exception ex)
            {
                Hashtable errInfo = CreateErrorTraceInfo(sqlId, param);

                if (errInfo["Exec-SQL:"] == null)
                {
                    errInfo.Add("Exec-SQL:", oleDbCommand.CommandText);
                }
                
                throw new DaoException(CommonConst.ERR_MSG_DATA_ACCESS_ERROR, null, errInfo, MethodBase.GetCurrentMethod().Name, ex);
            }

            return result;
        }

        /// <summary>
        /// Always returns a list with exactly one element: the DataTable from ExecuteQuery.
        /// </summary>
        public List<Object> ExecuteQueryList(string sqlId, List<SqlParam> param)
        {
            List<Object> list = new List<object>();
            list.Add(ExecuteQuery(sqlId, param));
            return list;
        }

        /// <summary>
        /// This method executes a update process to an MS-Access database.
        /// </summary>
        /// <param name="sqlId">The sql ID is based on sql Id in XML file.</param>
        /// <param name="param">Parameter required for the update process</param>
        /// <returns>The number of rows that were updated</returns>
        public int ExecuteUpdate(string sqlId, List<SqlParam> param)
        {
            OleDbCommand oleDbCommand = CreateDataBaseCmd(sqlId, param);

            try
            {
                return oleDbCommand.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                Hashtable errInfo = CreateErrorTraceInfo(sqlId, param);

                if (errInfo["Exec-SQL:"] == null)
                {
                    errInfo.Add("Exec-SQL:", oleDbCommand.CommandText);
                }

                throw new DaoException(CommonConst.ERR_MSG_DATA_ACCESS_ERROR, null, errInfo, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// This method gets sql text from xml file.
        /// </summary>
        /// <param name="sqlId"></param>
        /// <param name="para"></param>
        /// <returns></returns>
        private String GetSqlText(String sqlId, List<SqlParam> para)
        {
            String strSql = String.Empty;
            try
            {
                strSql = EnvInfoManager.GetSqlString(sqlId, para);
            }
            catch (EnvironmentException ex)
            {
                // Only EnvironmentException is converted, keeping its message id, parameters and
                // trace info. Other exceptions pass through unwrapped.
                throw new DaoException(ex.MessageId, ex.MessageParams, ex.TraceInfo, MethodBase.GetCurrentMethod().Name, ex);
            }
            return strSql;
        }

        /// <summary>
        /// This method converts sqlTempleate to sql and create OleDbCommand.
        /// </summary>
        /// <param name="sqlId"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        private OleDbCommand CreateDataBaseCmd(String sqlId, List<SqlParam> param)
        {

            // No OleDbParameters are added, so every value must already be present in strSql.
            String strSql = GetSqlText(sqlId, param);

            _conn.GetConnection();
            OleDbCommand oleDbCommand = new OleDbCommand(strSql
                                                         , (OleDbConnection)_conn.GetConnection()
                                                         , (OleDbTransaction)_conn.GetTransaction());
            return oleDbCommand;
        }


        /// <summary>
        /// This method creates traceInfo for exception.
        /// </summary>
        /// <param name="sqlId"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        private Hashtable CreateErrorTraceInfo(String sqlId, List<SqlParam> param)
        {
            Hashtable resultList = new Hashtable();
                        
            // param must not be null. A repeated parameter name makes Hashtable.Add throw.
            for (int i = 0; i < param.Count; i++)
            {
                resultList.Add(param[i].Name, param[i].Value);
            }
            resultList.Add("SqlText", GetSqlText(sqlId,param));

            return resultList;
        }
    }
}
