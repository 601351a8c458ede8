/*
 * Wraps ProjProcesser calls for project data in transactions opened and closed through the base
 * class. Each public method gets a ProjProcesser from the base factory, calls BeginTransaction,
 * does its work, then calls EndTransaction. Project status updates and period lists pass straight
 * through. Project names come back as a list, or are copied into a DataGridView, where null
 * periods are shown as empty text. Execute does no work and returns an empty string.
 */
using SOLDEVIA.AppLogic;
using MelbeNor.beans;
using MelbeNor.mitenix;
using MelbeNor.dao;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SOLDEVIA.Dto;
using System.Data;




namespace MelbeNor.app
{
    class ProjectApp : BaseAppLogic
    {
        override public String Execute(object o ,String s)
        {
            // Execute does nothing here and always hands back an empty string.
            return "";
        }

        /// <summary>
        /// プロジェクトの状態を設定する
        /// </summary>
        /// <param name="pjName"></param>
        /// <param name="status"></param>
        public void SetProcStatus( String pjName, String status) 
        {
            // The processor comes from the base factory rather than new, so it runs inside the
            // transaction this class opens.
            ProjProcesser mitenix = (ProjProcesser)base.CreateMitenixInstance(typeof(ProjProcesser));
            // The transaction ends on both success and failure, and an error from setting the
            // status is passed on to the caller.
            base.BeginTransaction();
            try
            {
                mitenix.SetProjectStatus(pjName, status);
                base.EndTransaction();
            }
            catch (Exception )
            {
                base.EndTransaction();
                throw;
            }

        }


        /// <summary>
        /// プロジェクトが保持している決算期リストを取得する
        /// </summary>
        /// <param name="pjName"></param>
        /// <returns></returns>
        public PeriodsData GetPeriodList( String pjName)
        {
            ProjProcesser mitenix = (ProjProcesser)base.CreateMitenixInstance(typeof(ProjProcesser));
            base.BeginTransaction();
            // The result is returned exactly as the processor built it.
            PeriodsData res = mitenix.GetPeriodesList(pjName);
            base.EndTransaction();
            return res;

        }

        /// <summary>
        /// プロジェクト名の一覧を取得する
        /// </summary>
        /// <returns></returns>
        public List<String> GetProjectList()
        {
            ProjProcesser mitenix = (ProjProcesser)base.CreateMitenixInstance(typeof(ProjProcesser));
            base.BeginTransaction();
            DataTable dt = mitenix.GetProjectList();
            List<String> res = new List<string>();
            // Names are added in the row order of the table the processor returns, read from the
            // PJ_NM column, which must hold a non-null string.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow dr = dt.Rows[i];
                String nm = (String)dr["PJ_NM"];
                res.Add(nm);
            }
            base.EndTransaction();
            return res;
        }

        /// <summary>
        /// プロジェクトの一覧をグリッドに設定する
        /// </summary>
        public void SetProjectList(DataGridView gd)
        {
            ProjProcesser mitenix = (ProjProcesser)base.CreateMitenixInstance(typeof(ProjProcesser));
            base.BeginTransaction();
            DataTable dt = mitenix.GetProjectList();
            // Old rows are cleared first, so the grid always reflects only the latest query.
            gd.Rows.Clear();
            // DataGridViewRowCollection.Add(int) throws for a count below one, so the bulk add
            // runs only when there are rows. For example, 3 projects create grid rows 0 to 2,
            // which the loop then fills by index.
            if (dt.Rows.Count > 0)
            {
                gd.Rows.Add(dt.Rows.Count);
            }

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow dr = dt.Rows[i];
                // The grid must have columns named PROJ_NM, BEGIN_PERIOD, END_PERIOD and UNIT.
                // Each table row i fills grid row i.
                gd["PROJ_NM", i].Value = (String)dr["PJ_NM"];
                // A null period in the database shows as an empty cell instead of failing the
                // string cast.
                if (dr["BEGIN_PERIOD"] is System.DBNull)
                {
                    gd["BEGIN_PERIOD", i].Value = "";
                }
                else
                {
                    gd["BEGIN_PERIOD", i].Value = (String)dr["BEGIN_PERIOD"];
                }
                if (dr["END_PERIOD"] is System.DBNull)
                {
                    gd["END_PERIOD", i].Value = "";
                }
                else
                {
                    gd["END_PERIOD", i].Value = (String)dr["END_PERIOD"];
                }
                gd["UNIT", i].Value = (String)dr["UNIT_NAME"];
            }
            base.EndTransaction();
        }


    }
}
