/*
 * Reads and writes the fixed/variable recombination of a project's items for a period, using SQL
 * statements referred to by name through a DAO created on each call. Loading builds an
 * ItemRecombineInfo of source/destination pairs, in which each source carries its balance left
 * after the amounts moved to its destinations. The two lookup methods return the starting state of
 * a single chosen source or destination item. Deleting and saving act on destination rows
 * identified by the source's value key together with the destination item code and sub code.
 */
using System.Collections.Generic;
using System.Data;

using SOLDEVIA.MitenixLogic;
using SOLDEVIA.MitenixLogic.Logic;
using SOLDEVIA.Dto;

using MelbeNor.beans;
using MelbeNor.dao;

namespace MelbeNor.oprFixVarExchg.mitenix {
	public class FixVarRxchgMitenix:BaseBusinessLogic {
		//プロジェクトの組み換え情報を取得する
		public ItemRecombineInfo GetProjectRecombineItems(string pjName, string period) {
			SimpleSqlExecDao dao = (SimpleSqlExecDao)base.CreateDaoInstance(typeof(SimpleSqlExecDao));

			//パラメータの生成
			List<SqlParam> pList = new List<SqlParam>();
			pList.Add(new SqlParam("PROJ_NM", pjName, "S", true));
			pList.Add(new SqlParam("PERIOD_TO", period, "S", true));

			//プロジェクトの組み替え対象科目のリストを取得する
			DataTable dt = dao.ExecSelect("get_project_fix_var_exchg_item_list", pList);

			//科目-残高テーブル
			Dictionary<long, double> omittedBalMap = new Dictionary<long, double>();
			ItemRecombineInfo recombInfo = new ItemRecombineInfo(pjName);

			//組み替え情報を取得（登録済みの組み換え情報）
			for( int i = 0; i < dt.Rows.Count; i++ ) {
				//組み換え元科目情報のインスタンス生成
				DataRow row = dt.Rows[i];
				ItemInfo oldInfo = new ItemInfo();
				oldInfo.AnalyItemClsCd = (string)row["ANALY_ITEM_CD"];
				oldInfo.AnalyItemClsName = (string)row["ANALY_ITEM_NAME"];
				oldInfo.DebitCreditCd = (string)row["DEBIT_CREDIT_CD"];
				oldInfo.DebitCreditCdName = (string)row["DEBIT_CREDIT_NAME"];
				oldInfo.ItemCd = (string)row["ITEM_CD"];
				oldInfo.SubCd = (string)row["ITEM_SUB_CD"];
				oldInfo.ItemName = (string)row["ITEM_NM"];			//旧科目名
				// A stored modified value is used as it is; otherwise the raw ITEM_VAL minus the
				// already recombined RECOMBINE_VAL, if any, is the starting balance.
				if( row["ITEM_MDY_VAL"] is System.DBNull ) {
					oldInfo.ItemValue = (double)row["ITEM_VAL"];//科目値
					if( !(row["RECOMBINE_VAL"] is System.DBNull) ) {
						oldInfo.ItemValue -= (double)row["RECOMBINE_VAL"];	//組み換え済み金額分の残高を減算する
					}
				}
				else {
					oldInfo.ItemValue = (double)row["ITEM_MDY_VAL"];//科目値
				}
				// ItemOrgVal keeps the starting balance before this row's destination amount is
				// subtracted below.
				oldInfo.ItemOrgVal = oldInfo.ItemValue;
				oldInfo.ItemValueKey = (int)row["ITEM_VALUE_KEY"];//科目値キー
				oldInfo.ClsCd = (string)row["FIX_VAR_CD"];
				oldInfo.ClsName = (string)row["FIX_VAR_NAME"];
				
				
				//組み換え先科目情報のインスタンス生成
				ItemInfo newInfo = new ItemInfo();
				newInfo.AnalyItemClsCd = (string)row["FV_ANALY_CD"];
				newInfo.AnalyItemClsName = (string)row["FV_ANALY_ITEM_NAME"];
				newInfo.DebitCreditCd = (string)row["FV_DEBIT_CREDIT_CD"];
				newInfo.DebitCreditCdName = (string)row["FV_DEBIT_CREDIT_NAME"];
				newInfo.ItemCd = (string)row["FV_ITEM_CD"];
				newInfo.SubCd = (string)row["FV_ITEM_SUB_CD"];
				newInfo.ItemName = (string)row["FV_ITEM_NAME"];			//新科目名
				newInfo.ItemValue = (double)row["FV_ITEM_VAL"];//科目値
				// The destination takes the source's value key, which is the key SaveData and
				// DeleteFixVarData use to find the destination row.
				newInfo.ItemValueKey = (int)row["ITEM_VALUE_KEY"];//科目値キー
				newInfo.ClsCd = (string)row["FV_FIX_VAR_CD"];
				newInfo.ClsName = (string)row["FV_FIX_VAR_NAME"];
				newInfo.Comment = (string)row["FV_CMT"];

				// Example: a source of 1000 with destinations of 300 and 200 gives the first pair
				// a balance of 700 and the second 500, because the second row starts from the
				// stored 700.
				if( !omittedBalMap.ContainsKey(oldInfo.ItemValueKey) ) {
					omittedBalMap.Add(oldInfo.ItemValueKey, oldInfo.ItemValue);
				}
				double balance = omittedBalMap[oldInfo.ItemValueKey] - newInfo.ItemValue;
				oldInfo.ItemValue = balance;
				// Removing and re-adding replaces the stored balance for this key with the new
				// remainder.
				omittedBalMap.Remove(oldInfo.ItemValueKey);
				omittedBalMap.Add(oldInfo.ItemValueKey, balance);

				// The source object passed here carries the remainder after this row, while
				// ItemOrgVal still holds the starting balance.
				recombInfo.AddRecombineInfo(period, oldInfo, newInfo);
			}
			return recombInfo;
		}

		//組み換え移送元科目の初期情報を取得する
		public ItemInfo GetFixVarSrcItem(string pjName, string period, string itemCd, string subCd) {
			SimpleSqlExecDao dao = (SimpleSqlExecDao)base.CreateDaoInstance(typeof(SimpleSqlExecDao));

			//パラメータの生成
			List<SqlParam> pList = new List<SqlParam>();
			pList.Add(new SqlParam("PROJ_NM", pjName, "S", true));
			pList.Add(new SqlParam("PERIOD_TO", period, "S", true));
			pList.Add(new SqlParam("ITEM_CD", itemCd, "S", true));
			pList.Add(new SqlParam("SUB_CD", subCd, "S", true));

			//移送元の科目を取得する
			DataTable dt = dao.ExecSelect("get_fix_var_src_item", pList);

			//移送元の科目情報
			ItemInfo retVal = new ItemInfo();
			if( dt.Rows.Count > 0 ) {
				DataRow row = dt.Rows[0];
				retVal.ItemCd = (string)row["ITEM_CD"];
				// SubCd is copied from the argument, not read from the row.
				retVal.SubCd = subCd;
				retVal.ItemName = (string)row["ITEM_NM"];
				// Same balance rule as when loading pairs, here with the already recombined amount
				// in the RECOMB_VAL column.
				if( row["ITEM_MDY_VAL"] is System.DBNull ) {
					retVal.ItemValue = (double)row["ITEM_VAL"];//科目値
					if( !(row["RECOMB_VAL"] is System.DBNull) ) {
						retVal.ItemValue -= (double)row["RECOMB_VAL"];	//組み換え済み金額分の残高を減算する
					}
				}
				else {
					retVal.ItemValue = (double)row["ITEM_MDY_VAL"];//科目値
				}
				retVal.ItemOrgVal = retVal.ItemValue;
				retVal.AnalyItemClsCd = (string)row["ANALY_ITEM_CD"];
				retVal.AnalyItemClsName = (string)row["ANALY_ITEM_NAME"];
				retVal.DebitCreditCd = (string)row["DEBIT_CREDIT_CD"];
				retVal.DebitCreditCdName = (string)row["DEBIT_CREDIT_NAME"];
				retVal.ClsCd = (string)row["FIX_VAR_CD"];
				retVal.ClsName = (string)row["FIX_VAR_NAME"];
				retVal.ItemValueKey = (int)row["ITEM_VALUE_KEY"];

			}
			return retVal;
		}
		//組み換え移送先科目の初期情報を取得する
		public ItemInfo GetFixVarDestItem(string pjName, string period, ItemInfo srcItem, ItemInfo destItem) {
			SimpleSqlExecDao dao = (SimpleSqlExecDao)base.CreateDaoInstance(typeof(SimpleSqlExecDao));

			//パラメータの生成
			List<SqlParam> pList = new List<SqlParam>();
			pList.Add(new SqlParam("PROJ_NM", pjName, "S", true));
			pList.Add(new SqlParam("PERIOD_TO", period, "S", true));
			pList.Add(new SqlParam("SRC_ITEM_CD", srcItem.ItemCd, "S", true));
			pList.Add(new SqlParam("SRC_ITEM_SUB_CD", srcItem.SubCd, "S", true));
			pList.Add(new SqlParam("DEST_ITEM_CD", destItem.ItemCd, "S", true));
			pList.Add(new SqlParam("DEST_ITEM_SUB_CD", destItem.SubCd, "S", true));

			//移送先の科目を取得する
			DataTable dt = dao.ExecSelect("get_fix_var_dest_item", pList);

			//移送先の科目情報
			ItemInfo retVal = new ItemInfo();
			if( dt.Rows.Count > 0 ) {
				DataRow row = dt.Rows[0];
				retVal.ItemCd = (string)row["ITEM_CD"];
				retVal.SubCd = destItem.SubCd;
				retVal.ItemName = (string)row["ITEM_NM"];
				if( row["ITEM_VAL"] is System.DBNull ) {
					retVal.ItemValue = 0;//科目値
				}
				else {
					retVal.ItemValue = (double)row["ITEM_VAL"];//科目値
				}
				retVal.AnalyItemClsCd = (string)row["ANALY_ITEM_CD"];
				retVal.AnalyItemClsName = (string)row["ANALY_ITEM_NAME"];
				retVal.DebitCreditCd = (string)row["DEBIT_CREDIT_CD"];
				retVal.DebitCreditCdName = (string)row["DEBIT_CREDIT_NAME"];
				retVal.ClsCd = (string)row["FIX_VAR_CD"];
				retVal.ClsName = (string)row["FIX_VAR_NAME"];

			}
			return retVal;
		}
		
		//削除処理
		public void DeleteFixVarData(ItemRecombineInfo delInfo) {
			SimpleSqlExecDao dao = (SimpleSqlExecDao)base.CreateDaoInstance(typeof(SimpleSqlExecDao));
			
			for( int k = 0; k < delInfo.GetCount(); k++ ) {
				//引数の取得
				ItemInfo srcItem;
				ItemInfo destItem;
				string comment;
				delInfo.GetRecombineInfo(k, out comment, out srcItem, out destItem);

				if( destItem.ItemCd.Length > 0 ) {
					//パラメータの生成
					List<SqlParam> pList = new List<SqlParam>();
					pList.Add(new SqlParam("VALUE_KEY", srcItem.ItemValueKey.ToString(), "N", true));
					pList.Add(new SqlParam("ITEM_CD", destItem.ItemCd, "S", true));
					pList.Add(new SqlParam("SUB_CD", destItem.SubCd, "S", true));
					dao.ExecUpdate("del_fix_var_item", pList);
				}
			}
		}
		
		/// <summary>
		/// Works in two passes: the first checks every pair and stops at the first destination
		/// amount equal to 0, returning false with nothing written; only when all pairs pass does
		/// the second pass write.
		/// </summary>
		public bool SaveData(ItemRecombineInfo recombInfo) {
			SimpleSqlExecDao dao = (SimpleSqlExecDao)base.CreateDaoInstance(typeof(SimpleSqlExecDao));
			
			int cnt = recombInfo.GetCount();
			bool retVal = true;
			//保存データの必須項目チェック
			for( int k = 0; k < cnt && retVal != false; k++ ) {
				//引数の取得
				ItemInfo srcItem = null;
				ItemInfo destItem = null;
				string comment = "";
				recombInfo.GetRecombineInfo(k, out comment, out srcItem, out destItem);
				//入力チェック
				if( destItem.ItemValue.ToString().Length == 0 ) {
					retVal = false;
				}else {
double d1 = (double)destItem.ItemValue;
					double val	= double.Parse(d1.ToString());					//比較用
					if( val == 0 ){
						retVal = false;	//金額の0入力チェック
					}
				}
			}
			if( retVal == false ) {
				//必須項目未入力あり
				return retVal;
			}
			// Pairs with an empty destination code are skipped here, although they still took part
			// in the zero check above.
			for( int k = 0; k < cnt; k++ ) {
				//引数の取得
				ItemInfo srcItem = null;
				ItemInfo destItem = null;
				string comment = "";
				recombInfo.GetRecombineInfo(k, out comment, out srcItem, out destItem);
				if( destItem.ItemCd.Length > 0 ) {
					//保存データの登録
					List<SqlParam> pList = new List<SqlParam>();
					pList.Add(new SqlParam("VALUE_KEY", srcItem.ItemValueKey.ToString(), "N", true));
					pList.Add(new SqlParam("ITEM_CD", destItem.ItemCd, "S", true));
					pList.Add(new SqlParam("SUB_CD", destItem.SubCd, "S", true));
					pList.Add(new SqlParam("ITEM_VAL", destItem.ItemValue.ToString(), "N", true));
					// An empty comment is stored as "-".
					if( destItem.Comment.Length > 0 ) {
						pList.Add(new SqlParam("CMT", destItem.Comment, "S", true));
					}else {
						pList.Add(new SqlParam("CMT", "-", "S", true));
					}
					// The update is tried first; if it changed no row, the same parameter list is
					// reused for an insert.
					int retCnt = dao.ExecUpdate("update_fix_var_item", pList);

					if( retCnt == 0 ) {
						dao.ExecUpdate("insert_fix_var_item", pList);
					}
				}
			}
			// Always true at this point, because a false result returned before the write loop.
			return retVal;
		}
	}

}
