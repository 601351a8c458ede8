/*
 * Loads ID/NAME rows through a generic SQL executor and binds them to WinForms combo boxes. Both
 * methods create the executor from the base class, call BeginTransaction, run the select named by
 * sqlId with the given parameters, and call EndTransaction. FillComboBox also copies the rows into
 * a two-column table and makes that table the combo box's data source.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using SOLDEVIA.AppLogic;
using SOLDEVIA.MitenixLogic;
using SOLDEVIA.Dto;

using MelbeNor.mitenix;
using MelbeNor.dao;

namespace MelbeNor.app {
	class ComboBoxCreaterApp : BaseAppLogic {
		public override string Execute(object o, string s) {
			return "";
		}

		//コンボボックス用のデータを取得
		public DataTable ExecSqlSelect(string sqlId, List<SqlParam> param) {
			SimpleSqlExecuterMitenix mitenix = (SimpleSqlExecuterMitenix)base.CreateMitenixInstance(typeof(SimpleSqlExecuterMitenix));

			base.BeginTransaction();

			//データ取得
			DataTable dt = mitenix.ExecSelect(sqlId, param);

			base.EndTransaction();


			return dt;
		}

		//コンボボックスにデータを埋める
		public void FillComboBox(string sqlId, List<SqlParam> param, bool bCreateEmptyItem, ComboBox cmb) {
			int i = 0;
			SimpleSqlExecuterMitenix mitenix = (SimpleSqlExecuterMitenix)base.CreateMitenixInstance(typeof(SimpleSqlExecuterMitenix));

			base.BeginTransaction();

			//データ取得
			DataTable dt = mitenix.ExecSelect(sqlId, param);



			//コンボボックス用の空データテーブルを作成
			DataTable dtCmb = new DataTable();
			// The query result must have columns named ID and NAME holding strings; the casts in
			// the copy loop throw on any other type, including a database null.
			dtCmb.Columns.Add(new DataColumn("ID", typeof(string)));
			dtCmb.Columns.Add(new DataColumn("NAME", typeof(string)));

			//空アイテム作成フラグtrueの場合は空のアイテムを作成
			DataRow row;
			// With the flag set, the blank row is first, so selecting index 0 below shows an empty
			// choice; without it, index 0 is the first query row.
			if( bCreateEmptyItem == true ) {
				row = dtCmb.NewRow();
				row["ID"] = "";
				row["NAME"] = "";
				dtCmb.Rows.Add(row);
			}

			//コンボボックス用のデータを作成
			for( i = 0; i < dt.Rows.Count; i++ ) {
				DataRow dtRow = dt.Rows[i];
				row = dtCmb.NewRow();
				row["ID"] = (String)dtRow["ID"];
				row["NAME"] = (String)dtRow["NAME"];
				dtCmb.Rows.Add(row);
				if( bCreateEmptyItem == false && i == 0 ) {
					String id = (String)dtRow["ID"];
					String name = (String)dtRow["NAME"];
				}
			}
			dtCmb.AcceptChanges();

			//コンボボックスにデータを移送
			try {
				cmb.DataSource = dtCmb;							//データソースの設定
				cmb.DisplayMember = "NAME";						//表示項目
				cmb.ValueMember = "ID";							//キー項目
				// With no query rows and no blank row, index 0 does not exist and this throws; the
				// catch below absorbs it, so EndTransaction is still reached.
				cmb.SelectedIndex = 0;
			}
			catch( Exception e1 ) {
				String str = e1.Message;
			}

			base.EndTransaction();

			return;
		}

	}
}
