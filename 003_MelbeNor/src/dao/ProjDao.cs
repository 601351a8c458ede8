/*
 * Reads and changes project records through named queries of the base DAO, each given a list of
 * named, typed parameters. Project settings are read into a PjInfo. A project is inserted with the
 * current user name and today's date. A project is deleted by first clearing rows that refer to
 * its records, then removing the project row itself. A lock user column marks who is editing a
 * project and can be read, set and cleared. Most methods wrap a DaoException in a new one carrying
 * the method name, while GetProjectInfo swallows every error and returns null.
 */
using System;
using System.Collections.Generic;
using System.Data;
using SOLDEVIA.Dao;
using SOLDEVIA.QUANOBEXException;
using SOLDEVIA.Util;
using SOLDEVIA.Dto;
using MelbeNor.constant;

using MelbeNor.beans;
using MelbeNor.utils;

namespace MelbeNor.dao
{
  class ProjDao : BaseDao
  {

    /// <summary>
    /// 項目情報をgetする。
    /// </summary>
    /// <param name="pjName">項目名</param>
    /// <returns>項目情報</returns>
    public PjInfo GetProjectInfo(string pjName)
    {
      LogHelper.MethodBegin();

      List<SqlParam> sqlParam = new List<SqlParam>();
      sqlParam.Add(new SqlParam("PROJ_NAME", pjName, "S", true));  // 項目名

      // Stays null when no row matches or when anything throws. If several rows match, only the
      // first is used.
      PjInfo pjInfo = null;
      try
      {
        // queryexecute
        DataTable dt = (DataTable)ExecuteQuery("get_project_def", sqlParam);

        if (dt.Rows.Count > 0)
        {
          pjInfo = new PjInfo();
          pjInfo.ProjectName = (string)dt.Rows[0]["PJ_NM"];
          pjInfo.FromPeriod = (string)dt.Rows[0]["BEGIN_PERIOD"];
          pjInfo.ToPeriod = (string)dt.Rows[0]["END_PERIOD"];
          pjInfo.UnitName = (string)dt.Rows[0]["UNIT_NAME"];
          // VAL_UNIT is read as a double and cast to int, which truncates toward zero: 1000.0
          // gives 1000 and 2.9 gives 2. A DBNull in any of these columns fails its cast and ends
          // in the catch below.
          pjInfo.UnitValue = (int)((double)dt.Rows[0]["VAL_UNIT"]);
          // The root path joins the project's IO folder, the platform's directory separator and
          // the project's input file name; on Windows that gives folder\file.
          pjInfo.ProjectRootPath = ProjectPathUtil.GetIoPath(pjInfo.ProjectName) + System.IO.Path.DirectorySeparatorChar
            + ProjectPathUtil.GetInputFileName(pjInfo.ProjectName);
        }
      }
      catch (Exception e)
      {
        // Every exception type is caught here, logged as a warning and turned into a null result,
        // so callers cannot tell a missing project from a failed query.
        LogHelper.Warn(e.Message);
        pjInfo = null;
      }
      LogHelper.MethodEnd();
      return pjInfo;
    }

    /// <param name="pjName">项目名</param>
    /// <param name="s">状态名</param>
    public void RegisterProjectStatus(string pjName, string s)
    {
      List<SqlParam> sqlParam = new List<SqlParam>();
      sqlParam.Add(new SqlParam("PROJ_NAME", pjName, "S", true));  // 项目名
      sqlParam.Add(new SqlParam("STATUS", s, "S", true));          // 状态

      // There is no catch, so a failure from the update reaches the caller unchanged and
      // unwrapped.
      ExecuteUpdate("register_proj_status", sqlParam);
    }

    /// <param name="pjName">项目名</param>
    public int DeleteProj(string pjName)
    {
      List<SqlParam> sqlParam = new List<SqlParam>();
      sqlParam.Add(new SqlParam("PROJ_NAME", pjName, "S", true));  // 项目名

      int result = 0;
      try
      {
        // Each perform record row supplies an ITEM_VALUE_KEY. Rows in other tables that refer to
        // that key are removed before the project itself.
        DataTable dt = (DataTable)ExecuteQuery("get_all_perform_rec", sqlParam);

        List<SqlParam> sqlParam2 = new List<SqlParam>();
        // Five deletes run per record: T_ADJ_VALUE, T_ITEM_FIX_VAR_EXCHG, T_ITEM_MDY_AMOUNT by
        // CRDI_ITEM_VALUE_KEY and again by DBT_ITEM_VALUE_KEY, and T_ITEM_RECOMBINE.
        for (int i = 0; i < dt.Rows.Count; i++)
        {

          DataRow temp = dt.Rows[i];

          sqlParam2 = new List<SqlParam>();
          // Table and key column names are passed as parameters to the shared delete_table_rec
          // query, so one query serves every table here.
          sqlParam2.Add(new SqlParam("TABLE_NAME", "T_ADJ_VALUE", "N", true));
          sqlParam2.Add(new SqlParam("KEY_NAME", "ITEM_VALUE_KEY", "N", true));
          sqlParam2.Add(new SqlParam("VAL", temp["ITEM_VALUE_KEY"].ToString(), "N", true));
          ExecuteUpdate("delete_table_rec", sqlParam2);

          // A fresh list for every delete; SqlCreator takes the first parameter of a name.
          sqlParam2 = new List<SqlParam>();
          sqlParam2.Add(new SqlParam("TABLE_NAME", "T_ITEM_FIX_VAR_EXCHG", "N", true));
          sqlParam2.Add(new SqlParam("KEY_NAME", "ITEM_VALUE_KEY", "N", true));
          sqlParam2.Add(new SqlParam("VAL", temp["ITEM_VALUE_KEY"].ToString(), "N", true));
          ExecuteUpdate("delete_table_rec", sqlParam2);

          sqlParam2 = new List<SqlParam>();
          sqlParam2.Add(new SqlParam("TABLE_NAME", "T_ITEM_MDY_AMOUNT", "N", true));
          sqlParam2.Add(new SqlParam("KEY_NAME", "CRDI_ITEM_VALUE_KEY", "N", true));
          sqlParam2.Add(new SqlParam("VAL", temp["ITEM_VALUE_KEY"].ToString(), "N", true));
          ExecuteUpdate("delete_table_rec", sqlParam2);

          sqlParam2 = new List<SqlParam>();
          sqlParam2.Add(new SqlParam("TABLE_NAME", "T_ITEM_MDY_AMOUNT", "N", true));
          sqlParam2.Add(new SqlParam("KEY_NAME", "DBT_ITEM_VALUE_KEY", "N", true));
          sqlParam2.Add(new SqlParam("VAL", temp["ITEM_VALUE_KEY"].ToString(), "N", true));
          ExecuteUpdate("delete_table_rec", sqlParam2);


          sqlParam2 = new List<SqlParam>();
          sqlParam2.Add(new SqlParam("TABLE_NAME", "T_ITEM_RECOMBINE", "N", true));
          sqlParam2.Add(new SqlParam("KEY_NAME", "ITEM_VALUE_KEY", "N", true));
          sqlParam2.Add(new SqlParam("VAL", temp["ITEM_VALUE_KEY"].ToString(), "N", true));
          ExecuteUpdate("delete_table_rec", sqlParam2);

        }
        // The project key is taken from the first row only. With no perform records these three
        // tables are not touched, but the project row below is still deleted.
        if (dt.Rows.Count > 0)
        {
          DataRow temp = dt.Rows[0];

          sqlParam2 = new List<SqlParam>();
          sqlParam2.Add(new SqlParam("TABLE_NAME", "T_PJ_PERIOD", "N", true));
          sqlParam2.Add(new SqlParam("KEY_NAME", "PJ_KEY", "N", true));
          sqlParam2.Add(new SqlParam("VAL", temp["PJ_KEY"].ToString(), "N", true));
          ExecuteUpdate("delete_table_rec", sqlParam2);

          sqlParam2 = new List<SqlParam>();
          sqlParam2.Add(new SqlParam("TABLE_NAME", "T_PERFORM_VALUES", "N", true));
          sqlParam2.Add(new SqlParam("KEY_NAME", "PJ_KEY", "N", true));
          sqlParam2.Add(new SqlParam("VAL", temp["PJ_KEY"].ToString(), "N", true));
          ExecuteUpdate("delete_table_rec", sqlParam2);

          sqlParam2 = new List<SqlParam>();
          // This table names its key column PROJ_KEY, yet it receives the same PJ_KEY value as the
          // two tables above.
          sqlParam2.Add(new SqlParam("TABLE_NAME", "T_PROJ_ITEM_SEQ", "N", true));
          sqlParam2.Add(new SqlParam("KEY_NAME", "PROJ_KEY", "N", true));
          sqlParam2.Add(new SqlParam("VAL", temp["PJ_KEY"].ToString(), "N", true));
          ExecuteUpdate("delete_table_rec", sqlParam2);
        }
        // The project row is deleted last, after the rows above that refer to it. The value
        // returned by ExecuteDelete becomes this method's result.
        result = ExecuteDelete("delete_proj", sqlParam);
      }
      catch (DaoException e)
      {
        // Only a DaoException is rewrapped, with this method's name and the original exception as
        // the inner one. Any other exception passes through unchanged.
        throw new DaoException(e.MessageId, e.MessageParams, null,
                System.Reflection.MethodBase.GetCurrentMethod().Name, e);
      }

      return result;
    }

    /// <param name="pjInfo">项目信息</param>
    public int InsertProj(PjInfo pjInfo)
    {
      List<SqlParam> sqlParam = new List<SqlParam>();
      sqlParam.Add(new SqlParam("PROJ_NAME", pjInfo.ProjectName, "S", true));                        // 项目名
      sqlParam.Add(new SqlParam("USER_NAME", System.Environment.UserName, "S", true));
      // DateTime.Today.ToString() formats with the current culture, so the stored text depends on
      // the machine's settings and includes a midnight time part.
      sqlParam.Add(new SqlParam("CRT_DATE", DateTime.Today.ToString(), "S", true));
      // UnitValue is sent as its decimal string; for example, 1000 becomes "1000".
      sqlParam.Add(new SqlParam("UNIT_VALUE", pjInfo.UnitValue.ToString(), "N", true));
      sqlParam.Add(new SqlParam("UNIT_NAME", pjInfo.UnitName, "S", true));

      int result = 0;
      try
      {
        result = this.ExecuteInsert("insert_proj", sqlParam);
      }
      catch (DaoException e)
      {
        throw new DaoException(e.MessageId, e.MessageParams, null,
                System.Reflection.MethodBase.GetCurrentMethod().Name, e);
      }

      return result;
    }

    /// <param name="pjName">项目名</param>
    public string GetEditingUser(string pjName)
    {
      LogHelper.MethodBegin();

      // There are three possible results: "Unknown" when no row is found, an empty string when
      // LOCK_USER is null, and otherwise the stored lock user.
      string userName = "Unknown";

      List<SqlParam> sqlParam = new List<SqlParam>();
      // The lock queries take PROJ_NM, not the PROJ_NAME used by the methods above.
      sqlParam.Add(new SqlParam("PROJ_NM", pjName, "S", true));                        // 项目名
      try
      {
        DataTable dt = (DataTable)ExecuteQuery("get_lock_user", sqlParam);

        if (dt.Rows.Count > 0)
        {
          if (dt.Rows[0]["LOCK_USER"] is DBNull)
          {
            userName = "";
          }
          else
          {
            userName = (string)dt.Rows[0]["LOCK_USER"];
          }
        }

      }
      catch (DaoException e)
      {
        // On failure the warning is logged and the wrapped exception leaves the method, so
        // MethodEnd is not logged.
        LogHelper.Warn(e.Message);
        throw new DaoException(e.MessageId, e.MessageParams, null,
                System.Reflection.MethodBase.GetCurrentMethod().Name, e);
      }

      LogHelper.MethodEnd();

      return userName;
    }

    public void LockProject(string pjName, string lockUser)
    {
      LogHelper.MethodBegin();

      List<SqlParam> sqlParam = new List<SqlParam>();
      sqlParam.Add(new SqlParam("PROJ_NM", pjName, "S", true));                        // 项目名
      // The given lockUser is stored as the project's lock user. UnlockProject takes only the
      // project name.
      sqlParam.Add(new SqlParam("LOCK_USER", lockUser, "S", true));

      try
      {
        // executeupdate
        ExecuteUpdate("set_lock_user", sqlParam);
      }
      catch (DaoException e)
      {
        LogHelper.Warn(e.Message);
        throw new DaoException(e.MessageId, e.MessageParams, null,
                System.Reflection.MethodBase.GetCurrentMethod().Name, e);
      }

      LogHelper.MethodEnd();
    }

    public void UnlockProject(string pjName)
    {
      LogHelper.MethodBegin();

      List<SqlParam> sqlParam = new List<SqlParam>();
      sqlParam.Add(new SqlParam("PROJ_NM", pjName, "S", true));                        // 项目名

      // Only the project name is sent; the unlock_project query decides how the lock is cleared.
      try
      {
        // executeupdate
        ExecuteUpdate("unlock_project", sqlParam);
      }
      catch (DaoException e)
      {
        LogHelper.Warn(e.Message);
        throw new DaoException(e.MessageId, e.MessageParams, null,
                System.Reflection.MethodBase.GetCurrentMethod().Name, e);
      }

      LogHelper.MethodEnd();
    }
  }
}
