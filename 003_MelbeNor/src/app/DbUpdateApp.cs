/*
 * Brings the database schema up to date by reading a version string from M_VERSION_INFO.DB_VER and
 * applying each pending schema step in order, all inside one transaction. UpdateDb first adds the
 * DB_VER column if it is absent. It then runs a fall-through chain of UpdateDbTo methods, each of
 * which sends SQL through a SimpleSqlExecuterMitenix and catches its own failures so that the
 * chain keeps going. Afterwards the new version is written back, with a version row inserted if
 * none exists, and the result is logged and shown to the user. GetDbVer and RegisterDbVer read and
 * write the same column outside that chain.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SOLDEVIA.AppLogic;
using SOLDEVIA.Dto;
using SOLDEVIA.Util;
using MelbeNor.mitenix;
using MelbeNor.utils;
using System.Data;

namespace MelbeNor.app
{
	
	public class DbUpdateApp : BaseAppLogic
	{
		/// <summary>
		/// データベースのバージョンを返す
		/// </summary>
		/// <returns></returns>
		public  string GetDbVer()
		{
			SimpleSqlExecuterMitenix mMitenix = (SimpleSqlExecuterMitenix)CreateMitenixInstance(typeof(SimpleSqlExecuterMitenix));
			BeginTransaction();

			string ver = "";
			
			List<SqlParam> param = new List<SqlParam>();
			DataTable tbl = mMitenix.ExecSelect("get_db_ver", param);
			// Only the first row is read. A NULL DB_VER is reported as "1.0", the same baseline
			// that UpdateDb uses.
			if (tbl.Rows[0]["DB_VER"] is DBNull)
			{
				// DB_VER列が追加されていない場合はNULLになる
				ver = "1.0";  // 初期バージョンは1.0とする
			}
			else
			{
				ver = (string)tbl.Rows[0]["DB_VER"];
			}

			EndTransaction();

			return ver;
		}
		
		/// <summary>
		/// データベースのバージョンを更新
		/// </summary>
		/// <param name="ver"></param>
		public  void RegisterDbVer(string ver)
		{
			SimpleSqlExecuterMitenix mMitenix = (SimpleSqlExecuterMitenix)CreateMitenixInstance(typeof(SimpleSqlExecuterMitenix));
			BeginTransaction();

			// A null version is written as an empty string, and single quotes are doubled, so
			// 1.0'x becomes the literal '1.0''x'. The update has no WHERE clause, so it changes
			// every row; if the table has no rows, nothing is written, unlike UpdateDb, which
			// inserts a row.
			string sql = "update M_VERSION_INFO set DB_VER = '"+(ver ?? "").Replace("'", "''")+"'";
			mMitenix.ExecUpdateSqlDirectly(sql);

			EndTransaction();
		}
		
		public  void UpdateDb()
		{
			LogHelper.MethodBegin();
			
			SimpleSqlExecuterMitenix mMitenix = (SimpleSqlExecuterMitenix)CreateMitenixInstance(typeof(SimpleSqlExecuterMitenix));
			// One transaction covers the column check, every step and the version write. It is
			// committed only after all of them have run, and any exception that reaches the catch
			// rolls back the whole update.
			BeginTransaction();

			string ver = "";
			
			try{
				// バージョン管理を追加
				string sql = "";
				// VERSION_INFOのDB_VERが追加されているかチェックしてなければ追加
				if(!HasField("M_VERSION_INFO","DB_VER")){
					// 列追加
					sql = "alter table M_VERSION_INFO add column DB_VER VARCHAR(255)";
					mMitenix.ExecUpdateSqlDirectly(sql);
				}
				
				List<SqlParam> param = new List<SqlParam>();
				DataTable tbl = mMitenix.ExecSelect("get_db_ver", param);
				// Unlike GetDbVer, an empty table is also treated as version 1.0.
				if(tbl.Rows.Count == 0 || tbl.Rows[0]["DB_VER"] is DBNull){
					// DB_VER列が追加されていない場合はNULLになる
					ver = "1.0";  // 初期バージョンは1.0とする
				}else{
					ver = (string)tbl.Rows[0]["DB_VER"];
				}
				string oldVer = ver;
				bool isUpdated = false;

				tbl.Dispose();
				tbl = null;

				// バージョンチェックしてアップデート
				if(ver.Equals("1.0")){
					UpdateDbTo1_0_1(mMitenix);
					ver = "1.0.1";
					isUpdated = true;
				}
				
				// 誤った入力を修正する一時的なアップデート
				if(ver.Equals("1.0.1") || ver.Equals("1.01")){
					UpdateDbTo_1_0_2(mMitenix);
					ver = "1.0.2";
					isUpdated = true;
				}
				
				// SQLインデックスを追加
				if(ver.Equals("1.0.2")){
					UpdateDbTo_1_0_3(mMitenix);
					ver = "1.0.3";
					isUpdated = true;
				}
				
				// プロジェクトの単位名長を変更
				if(ver.Equals("1.0.3")){
					UpdateDbTo_1_0_4(mMitenix);
					ver = "1.0.4";
					isUpdated = true;
				}
				
				// M_ACCOUNT_TITLE、M_STD_ITEM　のSQLインデックスを追加
				if(ver.Equals("1.0.4")){
					UpdateDbTo_1_0_5(mMitenix);
					ver = "1.0.5";
					isUpdated = true;
				}

				// M_FQ_CD_CONVERT　に普遍コードグループを追加
				if(ver.Equals("1.0.5")){
					UpdateDbTo_1_0_6(mMitenix);
					ver = "1.0.6";
					isUpdated = true;
				}
				
					
				// 項目の登録順テーブルを追加
				if(ver.Equals("1.0.6")){
					UpdateDbTo_1_0_7(mMitenix);
					ver = "1.0.7";
					isUpdated = true;
				}
				
				// ロックユーザー追加
				if(ver.Equals("1.0.7")){
					UpdateDbTo_1_0_8(mMitenix);
					ver = "1.0.8";
					isUpdated = true;
				}
				
				// 項目の登録順にユーザー名を追加
				if(ver.Equals("1.0.8")){
					UpdateDbTo_1_0_9(mMitenix);
					ver = "1.0.9";
					isUpdated = true;
				}
				
				// The version row is written only when some step ran, so a database that is
				// already current is not touched.
				if(isUpdated){
					sql = "update M_VERSION_INFO set DB_VER = '"+ver+"'";
					int cnt = mMitenix.ExecUpdateSqlDirectly(sql);
					// A count of 0 means M_VERSION_INFO has no row to update. In that case a row
					// is inserted with empty VER and UPD_DATE and the new DB_VER.
					if(cnt == 0){
						// バージョン情報自体が無い場合
						sql = "insert into M_VERSION_INFO( VER, UPD_DATE, DB_VER) VALUES('','','"+ver+"')";
						cnt = mMitenix.ExecUpdateSqlDirectly(sql);
					}
				}
				
				// Committing before the message box means the transaction is not held open while
				// the dialog waits for the user.
				EndTransaction();
				
				if(isUpdated){
					String msg = "データベースはVer" + oldVer + "からVer"+ver+"へバージョンアップされました。";
					LogHelper.Info(msg);
					MsgUtil.ShowMessage(msg,"情報");
				}else{
					LogHelper.Info("BDバージョン(" + oldVer + ")は最新である。");
				}

			}catch(Exception ex){
				// Step failures are caught inside the UpdateDbTo methods, so only failures from
				// the column check, the version read or the version write arrive here. The update
				// is rolled back and rethrown as a plain Exception carrying the original message,
				// and LogHelper.MethodEnd is not called on this path.
				RollbackTranscation();
				string msg = "データベースのアップデートができません。\n" + ex.Message;
				LogHelper.Error(msg);
				throw new Exception(msg);
			}
			
			LogHelper.MethodEnd();
		}
		
		/// <summary>
		/// A failure is logged only as a warning, and UpdateDb still records version 1.0.9.
		/// </summary>
		public  void UpdateDbTo_1_0_9(SimpleSqlExecuterMitenix mitenix)
		{
			LogHelper.MethodBegin();
			
			try{
				// 項目の登録順にユーザー名を追加
				string sql = "alter table T_PROJ_ITEM_SEQ add ITEM_USER_NAME VARCHAR(100)";
				mitenix.ExecUpdateSqlDirectly(sql);
				
			}catch(Exception ex){
				// 同じく処理は継続
				LogHelper.Warn(ex.Message);
			}
			
			LogHelper.MethodEnd();
			
		}

		/// <summary>
		/// Adds LOCK_USER to T_PROJECT. A failure is logged as a warning and does not stop the
		/// upgrade.
		/// </summary>
		public  void UpdateDbTo_1_0_8(SimpleSqlExecuterMitenix mitenix)
		{
			LogHelper.MethodBegin();
			
			try{
				// プロジェクトのロック情報にロックユーザーを追加
				string sql = "alter table T_PROJECT add LOCK_USER VARCHAR(50)";
				mitenix.ExecUpdateSqlDirectly(sql);
				
			}catch(Exception ex){
				// 同じく処理は継続
				LogHelper.Warn(ex.Message);
			}

			
			LogHelper.MethodEnd();
			
		}

		
		/// <summary>
		/// The two statements have separate try blocks. If creating T_PROJ_ITEM_SEQ fails,
		/// EXPORT_SEQ is still dropped, and the reverse also holds.
		/// </summary>
		public  void UpdateDbTo_1_0_7(SimpleSqlExecuterMitenix mitenix)
		{
			LogHelper.MethodBegin();
			
			try{
				string sql = "create table T_PROJ_ITEM_SEQ( " +
						"PROJ_KEY INTEGER, ITEM_CD VARCHAR(10), SUB_CD VARCHAR(2)" +
						", REG_SEQ INTEGER" +
						", primary key (PROJ_KEY,ITEM_CD,SUB_CD) )";
				mitenix.ExecUpdateSqlDirectly(sql);
				
			}catch(Exception ex){
				// 同じく処理は継続
				LogHelper.Warn(ex.Message);
			}
			
			try{
				string sql = "alter table T_PERFORM_VALUES drop column EXPORT_SEQ";
				mitenix.ExecUpdateSqlDirectly(sql);
			}catch(Exception ex){
				// 同じく処理は継続
				LogHelper.Warn(ex.Message);
			}
			
			LogHelper.MethodEnd();
			
		}
		
		/// <summary>
		/// Adds a CAL_TYPE column and index to five tables, marks existing rows 'DFT', then
		/// rebuilds each table's primary key with CAL_TYPE appended.
		/// </summary>
		public  void UpdateDbTo_1_0_X(SimpleSqlExecuterMitenix mitenix)
		{
			LogHelper.MethodBegin();
			string alterSql = "alter table {TBL} add column CAL_TYPE VARCHAR(3)";
			string indexSql = "create index idx_CAL_TYPE on {TBL}(CAL_TYPE)";
			string[] tblNames = new string[]{"T_MC_DISTRI_PARAM", "T_MC_INPUT_ITEM", "T_MC_INPUT_VALUES", "T_MC_OUTPUT_ITEM", "T_MC_VALUE"};

			// CAL_TYPE列追加
			LogHelper.Info("CAL_TYPE列追加");
			for(int k=0; k<tblNames.Length;k++){
				// Each table has its own try block: if the column add fails, that table's index is
				// not created, but the remaining tables are still processed.
				try{
					string sql = alterSql;
					sql = sql.Replace("{TBL}",tblNames[k]);
					mitenix.ExecUpdateSqlDirectly(sql);
					
					sql = indexSql;
					sql = sql.Replace("{TBL}",tblNames[k]);
					mitenix.ExecUpdateSqlDirectly(sql);
				}catch(Exception ex){
					// 同じく処理は継続
					LogHelper.Error(ex.Message);
					LogHelper.Info("処理は継続する。");
				}
			}
			
			// 既存結果をデフォルトとして設定
			LogHelper.Info("既存結果を「デフォルト」として設定");
			// This runs as a separate pass after all columns are added, and every existing row of
			// each table is set to 'DFT'.
			string updSql = "update {TBL} set CAL_TYPE='DFT'";

			for(int k=0; k<tblNames.Length;k++){
				try{
					string sql = updSql;
					sql = sql.Replace("{TBL}",tblNames[k]);
					mitenix.ExecUpdateSqlDirectly(sql);
					
				}catch(Exception ex){
					// 同じく処理は継続
					LogHelper.Error(ex.Message);
					LogHelper.Info("処理は継続する。");
				}
			}

			// 主キー修正
			DataTable indexDataSet = _conn.GetConnection().GetSchema("Indexes");
			Dictionary<String,String> idxMap = new Dictionary<String, String>();
			Dictionary<String,String> indexMap = new Dictionary<String, String>();
			// Both maps are seeded with empty strings for the five tables. This restricts the scan
			// below to these tables and lets the lookups in the last loop succeed.
			for(int k=0; k<tblNames.Length;k++){
				idxMap[tblNames[k]] = "";
				indexMap[tblNames[k]] = "";
			}
			
			for(int k=0; k < indexDataSet.Rows.Count; k++){
				String tableName = indexDataSet.Rows[k]["TABLE_NAME"].ToString();
				if(idxMap.ContainsKey(tableName)){
					Boolean primaryKey = (Boolean)indexDataSet.Rows[k]["PRIMARY_KEY"];
					if(primaryKey){
						String idxName = indexDataSet.Rows[k]["INDEX_NAME"].ToString();
						idxMap[tableName] = idxName;
						String colName = indexDataSet.Rows[k]["COLUMN_NAME"].ToString();
						// Key columns are joined in the order the schema rows list them. For
						// example, rows for VALUE_SEQ, then MC_RESULT_KEY, then ITEM_SEQ_NO give
						// "VALUE_SEQ,MC_RESULT_KEY,ITEM_SEQ_NO".
						if(indexMap[tableName].Length == 0){
							indexMap[tableName] = colName;
						}else{
							indexMap[tableName] = indexMap[tableName] + "," + colName;
						}
					}
				}
			}
			
			LogHelper.Info("主キー修正");
			string addIdxSql = "ALTER TABLE {TBL} ADD PRIMARY KEY({COLS})";
			string dropIdxSql = "DROP INDEX {IDX_NAME} ON {TBL}";
			
			for(int k=0; k<tblNames.Length;k++){
				try{
					// The old primary-key index is dropped first. If the drop fails, the new key
					// is not added for that table.
					string sql = dropIdxSql;
					sql = sql.Replace("{IDX_NAME}",idxMap[tblNames[k]]);
					sql = sql.Replace("{TBL}",tblNames[k]);
					mitenix.ExecUpdateSqlDirectly(sql);

					sql = addIdxSql;
					sql = sql.Replace("{TBL}",tblNames[k]);
					// Continuing the example, the new key becomes
					// (VALUE_SEQ,MC_RESULT_KEY,ITEM_SEQ_NO,CAL_TYPE).
					String cols = indexMap[tblNames[k]] + ",CAL_TYPE";
					sql = sql.Replace("{COLS}",cols);
					mitenix.ExecUpdateSqlDirectly(sql);
				}catch(Exception ex){
					// 同じく処理は継続
					LogHelper.Error(ex.Message);
					LogHelper.Info("処理は継続する。");
				}
			}
			
			LogHelper.MethodEnd();
			
		}

		public  void UpdateDbTo_1_0_6(SimpleSqlExecuterMitenix mitenix)
		{
			try{
				// Failures here are ignored without any log entry.
				string sql = "alter table M_FQ_CD_CONVERT add column BELONE_TO_GRP VARCHAR(255)";
				mitenix.ExecUpdateSqlDirectly(sql);
				
			}catch(Exception){
				// 処理は継続
			}
		}

		public  void UpdateDbTo_1_0_5(SimpleSqlExecuterMitenix mitenix)
		{
			// One try block wraps all eight index creations, so the first one that fails skips
			// every index after it.
			try{
				
				string sql = "create index idx_ANALY_ITEM_CD on M_ACCOUNT_TITLE(ANALY_ITEM_CD)";
				mitenix.ExecUpdateSqlDirectly(sql);

				sql = "create index idx_STD_ITEM_CD on M_ACCOUNT_TITLE(STD_ITEM_CD)";
				mitenix.ExecUpdateSqlDirectly(sql);

				sql = "create index idx_DEBIT_CREDIT_CD on M_ACCOUNT_TITLE(DEBIT_CREDIT_CD)";
				mitenix.ExecUpdateSqlDirectly(sql);

				sql = "create index idx_PL_BS_TYPE on M_ACCOUNT_TITLE(PL_BS_TYPE)";
				mitenix.ExecUpdateSqlDirectly(sql);

				sql = "create index idx_CF_VAR_FIX_CLS_CD on M_ACCOUNT_TITLE(CF_VAR_FIX_CLS_CD)";
				mitenix.ExecUpdateSqlDirectly(sql);
				
				sql = "create index idx_CF_DIRECT_CLS_CD on M_ACCOUNT_TITLE(CF_DIRECT_CLS_CD)";
				mitenix.ExecUpdateSqlDirectly(sql);
				
				sql = "create index idx_SPEC_ANAY_ITEM_CD on M_ACCOUNT_TITLE(SPEC_ANAY_ITEM_CD)";
				mitenix.ExecUpdateSqlDirectly(sql);
				
				sql = "create index idx_FINA_STAT_CD on M_STD_ITEM(FINA_STAT_CD)";
				mitenix.ExecUpdateSqlDirectly(sql);
				
			}catch(Exception){
				// 処理は継続
			}
		}
		
		
		void UpdateDbTo_1_0_4(SimpleSqlExecuterMitenix mitenix)
		{
			try{
				
				// Any failure is discarded without logging, and the version still moves to 1.0.4.
				string sql = "alter table T_PROJECT alter column UNIT_NAME VARCHAR(32) ";
				
				mitenix.ExecUpdateSqlDirectly(sql);
				
			}catch(Exception){
				// 処理は継続
			}
		}
		


		public  void UpdateDbTo_1_0_3(SimpleSqlExecuterMitenix mitenix)
		{
			// As in UpdateDbTo_1_0_5, one try block covers all four indexes, so an early failure
			// leaves the later indexes uncreated.
			try{

				string sql = "create index idx_ITEM_CD on T_PERFORM_VALUES(ITEM_CD)";
				mitenix.ExecUpdateSqlDirectly(sql);
				
				sql = "create index idx_ITEM_SUB_CD on T_PERFORM_VALUES(ITEM_SUB_CD)";
				mitenix.ExecUpdateSqlDirectly(sql);
				
				sql = "create index idx_PERIOD_TO on T_PERFORM_VALUES(PERIOD_TO)";
				mitenix.ExecUpdateSqlDirectly(sql);
				
				sql = "create index idx_PJ_KEY on T_PERFORM_VALUES(PJ_KEY)";
				mitenix.ExecUpdateSqlDirectly(sql);
				
			}catch(Exception){
				// 処理は継続
			}
		}
		
		public  void UpdateDbTo_1_0_2(SimpleSqlExecuterMitenix mitenix)
		{
			try{
				// A failure is discarded without logging, and the version still advances.
				string sql = "create table T_MC_INPUT_VALUES( " +
						"ITEM_SEQ_NO SMALLINT, MC_RESULT_KEY INTEGER, VALUE_SEQ INTEGER" +
						", DISTRI_VALUE DOUBLE" +
						", primary key (VALUE_SEQ,MC_RESULT_KEY,ITEM_SEQ_NO) )";
				
				mitenix.ExecUpdateSqlDirectly(sql);
				
			}catch(Exception){
				// 問題ない。処理を継続する。
				// バージョンが合わない場合
			}
		}

		
		/// <summary>
		/// 1.0から1.0.1へのアップデート
		/// </summary>
		/// <param name="mitenix"></param>
		public  void UpdateDbTo1_0_1(SimpleSqlExecuterMitenix mitenix)
		{
			try{
				
				string sql = "alter table M_FQ_CD_CONVERT add column REG_SEQ int";
				
				mitenix.ExecUpdateSqlDirectly(sql);
				
			}catch(Exception){
				// 問題ない。処理を継続する。
				// バージョンが合わない場合
			}
			
			// This is a separate try block, so the update runs even if adding the column failed.
			// It sets REG_SEQ to 0 on every existing row.
			try{
				
				string sql = "update M_FQ_CD_CONVERT set REG_SEQ = 0";
				
				mitenix.ExecUpdateSqlDirectly(sql);
				
			}catch(Exception){
				// 問題ない。処理を継続する。
				// バージョンが合わない場合
			}
			
		}
		
		private  bool HasField(string tblName, string filedName){
			// The lookup is an exact, case-sensitive match.
			List<string> fieldName = GetTableFields(tblName);
			bool ret = fieldName.Contains(filedName);
			
			return ret;
		}
		
		private  List<string> GetTableFields(string tblName){
			
			SimpleSqlExecuterMitenix mMitenix = (SimpleSqlExecuterMitenix)CreateMitenixInstance(typeof(SimpleSqlExecuterMitenix));
			List<SqlParam> param = new List<SqlParam>();
			param.Add(new SqlParam("TBL_NAME",tblName,"N",true));
			
			DataTable tbl = mMitenix.ExecSelect("get_all_fields", param);
			
			// Field names come from the columns of the returned DataTable, not from its rows.
			List<string> columnNames = new List<string>();
			for(int k = 0; k < tbl.Columns.Count; k++)
			{
				columnNames.Add(tbl.Columns[k].ColumnName);
			}
			return columnNames;
		}
	}
}
