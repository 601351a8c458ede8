/*
 * Passes SQL work through to a SimpleSqlExecDao obtained from the inherited CreateDaoInstance
 * factory. Each method asks for a DAO on every call, forwards its arguments unchanged and returns
 * the DAO's result, keeping no state between calls.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using SOLDEVIA.MitenixLogic.Logic;
using SOLDEVIA.Dto;
using MelbeNor.dao;

namespace MelbeNor.mitenix
{
    public class SimpleSqlExecuterMitenix : BaseBusinessLogic
    {
        /// <summary>SQLを実行して結果を返す</summary>
        public DataTable ExecSelect(string sqlId, List<SqlParam> param)
        {
            // The cast throws InvalidCastException if the factory returns anything other than a
            // SimpleSqlExecDao.
            SimpleSqlExecDao dao = (SimpleSqlExecDao)CreateDaoInstance(typeof(SimpleSqlExecDao));

            DataTable value = dao.ExecSelect(sqlId, param);
            
            return value;
        }

        ///<summary>INSERT/UPDATE/DELETEするSQLを実行して結果を返す</summary>
        public int ExecUpdate(string sqlId, List<SqlParam> param)
        {
            SimpleSqlExecDao dao = (SimpleSqlExecDao)CreateDaoInstance(typeof(SimpleSqlExecDao));

            int value = dao.ExecUpdate(sqlId, param);

            return value;
        }

        ///<summary>INSERT/UPDATE/DELETEするSQLを直接実行して結果を返す</summary>
        public int ExecUpdateSqlDirectly(string sql)
        {
            SimpleSqlExecDao dao = (SimpleSqlExecDao)CreateDaoInstance(typeof(SimpleSqlExecDao));

            // No SqlParam list is passed here, so any values must already be written into the sql
            // text.
            int value = dao.ExecUpdateSqlDirectly(sql);

            return value;
        }
    }
}
