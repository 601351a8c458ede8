/*
 * Wraps one OLE DB connection, plus a reference to the most recently begun transaction, behind
 * IDBConnector. The constructor both creates and opens the connection, so an instance is usable at
 * once. BeginTranscation must come before commit, rollback or GetTransaction. Construction and
 * transaction failures become EnvironmentException, whose single parameter names the failed step
 * (new, open, Begin, Commit or RollBack).
 */
using System;
using SOLDEVIA.Common;
using SOLDEVIA.QUANOBEXException;
using System.Data.Common;
using System.Data.OleDb;

namespace SOLDEVIA.Environment
{
    /// <summary>
    /// MFw-DBConnector
    /// 　Ole
    /// </summary>
    public class OleConnector : IDBConnector
    {
        /// <summary>
        /// DBコネクション
        /// </summary>
        private DbConnection _conn = null;

        /// <summary>
        /// トランザクション
        /// </summary>
        private DbTransaction _trans = null;

        /// <summary>
        /// 初期化子
        /// </summary>
        /// <param name="connectionStr">Connection文字列</param> 
        public OleConnector(string connectionStr)
        {
            try
            {
                // OleDbConnection rejects a malformed connection string here, and that case is
                // tagged "new".
                this._conn = new OleDbConnection(connectionStr);
            }
            catch (Exception exp)
            {
                string[] param = new string[1];
                param[0] = "new";
                throw new EnvironmentException(CommonConst.ERR_MSG_DB_CONNECTION_ERROR, param,
                    null, "ADOConnector", exp);
            }

            //コネクションを開く
            try
            {
                // The connection stays open from here until Close, which
                // BaseAppLogic.CloseConnection calls from the controller's finally block.
                this._conn.Open();
            }
            catch (Exception exp)
            {
                string[] param = new string[1];
                param[0] = "open";
                throw new EnvironmentException(CommonConst.ERR_MSG_DB_CONNECTION_ERROR, param,
                    null, "ADOConnector", exp);
            }
        }

        /// <summary>
        /// トランザクション開始
        /// </summary>
        public void BeginTranscation()
        {
            try
            {
                // OleDb refuses a second transaction while one is pending, so a repeated call is
                // reported with the Begin parameter.
                this._trans = this._conn.BeginTransaction();
            }
            catch (Exception exp)
            {
                string[] param = new string[1];
                param[0] = "Begin";
                throw new EnvironmentException(
                    CommonConst.ERR_MSG_DB_TRANSCATION_ERROR,
                    param,
                    null,
                    "BeginTranscation",
                    exp);
            }
        }

        /// <summary>
        /// コネクションを閉じる
        /// </summary>
        public void Close()
        {
            this._conn.Close();
        }

        /// <summary>
        /// トランザクションをコーミット
        /// </summary>
        public void CommitTransaction()
        {
            try
            {
                // Without a prior BeginTranscation, _trans is null; the resulting
                // NullReferenceException is wrapped as a Commit error.
                this._trans.Commit();
            }
            catch (Exception exp)
            {
                string[] param = new string[1];
                param[0] = "Commit";
                throw new EnvironmentException(CommonConst.ERR_MSG_DB_TRANSCATION_ERROR, param,
                    null, "CommitTransaction", exp);
            }
        }

        /// <summary>
        /// トランザクションをロールバック　
        /// </summary>
        public void RollBackTransaction()
        {
            try
            {
                // The same applies here: with no transaction begun, the null reference is wrapped
                // as a RollBack error.
                this._trans.Rollback();
            }
            catch (Exception exp)
            {
                string[] param = new string[1];
                param[0] = "RollBack";
                throw new EnvironmentException(CommonConst.ERR_MSG_DB_TRANSCATION_ERROR, param,
                    null, "RollBackTransaction", exp);
            }
        }

        /// <summary>
        /// トランザクションを取得
        /// </summary>
        /// <returns>トランザクション</returns>
        public DbTransaction GetTransaction()
        {
            // Unlike commit and rollback, a missing transaction is reported with its own not-exist
            // message id and no inner exception.
            if (this._trans == null)
            {
                throw new EnvironmentException(CommonConst.ERR_MSG_DB_TRANSCATION_NOT_EXIST, null
                    , null, "GetTransaction", null);
            }

            //トランザクションを取得する
            return this._trans;
        }

        /// <summary>
        /// コネクションを取得
        /// </summary>
        /// <returns>コネクション</returns>
        public DbConnection GetConnection()
        {
            return this._conn;
        }
    }
}
