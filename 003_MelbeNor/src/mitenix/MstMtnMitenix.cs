/*
 * Reads master tables through the generic "select_table" SQL definition, passing the table name
 * and the sort order as parameters. GetCdNameRefMst uses this to load the code/name reference
 * master into a NameRefMstItems.
 */
using System.Data;
using System.Collections.Generic;
using SOLDEVIA.Dao;
using SOLDEVIA.MitenixLogic;
using SOLDEVIA.Dto;
using MelbeNor.beans;
using MelbeNor.constant;

namespace MelbeNor.mitenix
{
    class MstMtnMitenix : SOLDEVIA.MitenixLogic.Logic.BaseBusinessLogic
    {
        public void GetCdNameRefMst(NameRefMstItems mstInfo)
        {
            // "CD,NAME" is the sort order, not a column list, so the CMT column is also read from
            // the result.
            DataTable tbl = GetMstTable("M_CD_NAME_REF", "CD,NAME");
            for (int i = 0; i < tbl.Rows.Count; i++)
            {
                // These casts throw InvalidCastException if CD, NAME or CMT is DBNull.
                mstInfo.Add((string)tbl.Rows[i]["CD"], (string)tbl.Rows[i]["NAME"], (string)tbl.Rows[i]["CMT"]);
            }
            tbl = null;
        }
        public DataTable GetMstTable(string tblName, string orderBy)
        {
            SimpleSqlExecuterMitenix sb = (SimpleSqlExecuterMitenix)CreateMitenixInstance(typeof(SimpleSqlExecuterMitenix));
            List<SqlParam> p = new List<SqlParam>();
            p.Add(new SqlParam("TABLE_NAME", tblName, "N", true));
            p.Add(new SqlParam("ORDER_BY", orderBy, "N", true));
            DataTable sel = sb.ExecSelect("select_table", p);
            return sel;
        }
    }

}
