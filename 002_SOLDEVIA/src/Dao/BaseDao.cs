/*
 * Base for data-access objects. Every protected helper delegates to one database process adapter,
 * whose class name comes from configuration and is instantiated by reflection in Initialize.
 * Initialize must run before any helper (DaoFactory calls it right after construction), since
 * _procAdapter is null until then. Configuration lookup, type resolution and instance creation
 * each fail with their own DaoException.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Collections;

using SOLDEVIA.Common;
using SOLDEVIA.Dto;
using SOLDEVIA.Environment;
using SOLDEVIA.QUANOBEXException;

namespace SOLDEVIA.Dao
{
    public class BaseDao : IDao
    {
        private IDbProcessAdapter _procAdapter;

        protected IDBConnector GetDbConnection()
        {
            return _procAdapter.GetDbConnection();
        }

        protected int ExecuteDelete(String sqlId, List<SqlParam> param)
        {
            return _procAdapter.ExceuteDelete(sqlId, param);
        }

        protected int ExecuteInsert(String sqlId, List<SqlParam> param)
        {
            return _procAdapter.ExecuteInsert(sqlId, param);
        }

        protected object ExecuteQuery(String sqlId, List<SqlParam> para)
        {
            return _procAdapter.ExecuteQuery(sqlId, para);
        }

        protected List<object> ExecuteQueryList(String sqlId, List<SqlParam> param)
        {
            return _procAdapter.ExecuteQueryList(sqlId, param);
        }

        protected int ExecuteUpdate(String sqlId, List<SqlParam> para)
        {
            return _procAdapter.ExecuteUpdate(sqlId, para);
        }

        protected int ExecuteCount(String sqlId, List<SqlParam> para)
        {
            return _procAdapter.ExecuteCount(sqlId, para);
        }

        /// <summary>
        /// Takes SQL text directly instead of a sqlId and parameter list.
        /// </summary>
        protected int ExecuteUpdateSql(String sql)
        {
            return _procAdapter.ExecuteUpdateSql(sql);
        }

        public void Initialize(IDBConnector conn)
        {
            String dbProcAdapterClass = null;

            try
            {
                //
                //
                //DBアダプタクラスパスを取得する
                //
                //
                dbProcAdapterClass
                    = EnvInfoManager.GetDbAdapterClass();
            }
            catch (EnvironmentException exp)
            {
                // Configuration errors keep their message id but lose their parameters and trace.
                throw new DaoException(exp.MessageId,
                    null,
                    null,
                    "Initialize",
                    exp);
            }

            Assembly dbAdapterAsm = null;
            
            //
            //
            //DBアダプタクラスのアセンブリが取得する
            //
            //
            try
            {
                // Type.GetType returns null for a name it cannot resolve, and the .Assembly access
                // then throws; the catch reports that as an instance-creation error. Without an
                // assembly-qualified name, GetType searches only the calling assembly and
                // mscorlib.
                Type t = Type.GetType(dbProcAdapterClass);
                dbAdapterAsm = t.Assembly;

            }
            catch (System.Exception exp)
            {
                throw new DaoException(CommonConst.ERR_MSG_CREATE_INSTANCE_ERROR,
                    null,
                    CreateErrorTrceInfo(dbProcAdapterClass),
                    "Initialize",
                    exp);
            }

            //
            //
            //DBアダプタのインスタンスを作成する
            //
            //
            try
            {
                // CreateInstance returns null when the name is missing from that assembly, so the
                // Initialize call fails and is wrapped like a cast or constructor error. The
                // adapter gets the same connector passed to this DAO.
                _procAdapter = (IDbProcessAdapter)dbAdapterAsm.CreateInstance(dbProcAdapterClass);
                _procAdapter.Initialize(conn);
            }
            catch (System.Exception exp)
            {
                throw new DaoException(CommonConst.ERR_MSG_CREATE_INSTANCE_ERROR,
                    null,
                    CreateErrorTrceInfo(dbProcAdapterClass),
                    "Initialize",
                    exp);
            }
        }

        private Hashtable CreateErrorTrceInfo(String dbAdapterClassPath)
        {
            Hashtable hRet = new Hashtable();
            hRet.Add("AdapterClassPath", dbAdapterClassPath);
            return hRet;
        }

    }
}
