/*
 * Maps item codes to display names in two dictionaries: a base index keyed by the normalized code,
 * and a sequence index keyed by a five-digit print sequence, a hyphen and the normalized code.
 * Every lookup and update first normalizes the code through AdjustCode, so "4100" and "4100/00"
 * address the same entry. Add fills both indexes, ReplaceName rewrites names in both, and the
 * getters read them back.
 */
using System;
using System.Collections.Generic;

namespace MelbeNor.beans {
	public class ItemCodeNameIndex {
		private Dictionary<string, string> _baseIdx = new Dictionary<string, string>();
		private Dictionary<string, string> _seqIdx = new Dictionary<string, string>();

		/// <summary>
		/// Appends "/00" when the code has no slash, e.g. "4100" becomes "4100/00" while "4100/01"
		/// is kept as is; a null code throws on IndexOf.
		/// </summary>
		private string AdjustCode(string cd) {
			int n = cd.IndexOf("/");
			string adj = cd;
			if( n<0 ) adj = cd + "/00";
			return adj;
		}

		/// <summary>
		/// コードに対する名称を更新する
		/// </summary>
		/// <param name="code"></param>
		/// <param name="name"></param>
		public void ReplaceName(string code, string name) {
			string adj = AdjustCode(code);

			if( _baseIdx.ContainsKey(adj) ) {
				_baseIdx.Remove(adj);
				_baseIdx.Add(adj, name);
			}
			if( _seqIdx.ContainsKey(adj) ) {
				_seqIdx.Remove(adj);
				_seqIdx.Add(adj, name);
			}
			// Iterates over a copy of the keys so entries can be reassigned inside the loop; this
			// catches every sequence key built from the code, whatever its print sequence.
			foreach( string key in new List<string>(_seqIdx.Keys) ) {
				int n = key.IndexOf("-");
				// n > 0 demands text before the hyphen, e.g. key "00012-4100/00" yields "4100/00"
				// for comparison.
				if( n > 0 && adj.Equals(key.Substring(n + 1)) ) {
					_seqIdx[key] = name;
				}
			}
		}

		/// <summary>
		/// 指定した勘定科目コードの表示順コードを返す。
		/// 該当する表示順コードが見付からない場合はブランクを返す
		/// </summary>
		/// <param name="code"></param>
		/// <returns></returns>
		public string GetPrtCode(string code) {
			string prtCode = "";
			string adj = AdjustCode(code);

			int n;
			string bareCode;
			// Scans every sequence key; if several print sequences share the code, the last one
			// enumerated wins, and "" is returned when none match.
			foreach( KeyValuePair<string, string> itm in _seqIdx ) {
				n = itm.Key.IndexOf("-");
				if( n > 0 ) {
					bareCode = itm.Key.Substring(n + 1);
					if( adj.Equals(bareCode) ) {
						prtCode = itm.Key;
					}
				}
			 }
			
			return prtCode;
		}

		/// <summary>
		/// コード名称をインデックスに追加する。
		/// ただし同一名称のものが登録されている場合は追加しない
		/// </summary>
		/// <param name="code"></param>
		/// <param name="name"></param>
		public void Add(string code, int prtSeq, string name) {
			string adj = AdjustCode(code);

			// A code already present keeps its first name; later names for it are ignored here.
			if (!_baseIdx.ContainsKey(adj)) {
				_baseIdx.Add(adj, name);
			}
			
			if( prtSeq >=0 ) {
				// prtSeq 12 with code "4100" gives "00012-4100/00"; the zero padding lets a string
				// sort order keys by sequence for values up to 99999.
				string prtCd = prtSeq.ToString("00000") + "-" + adj;
				if (!_seqIdx.ContainsKey(prtCd)) {
					_seqIdx.Add(prtCd, name);
				}
			}
		}

		/// <summary>
		/// 指定したコードに対する名称を返す。
		/// 該当するコードが見つからない場合はブランクを返す
		/// </summary>
		/// <param name="code"></param>
		/// <returns></returns>
		public string GetName(string code) {
			string name = "";
			string adj = AdjustCode( code );
			if( _baseIdx.ContainsKey(adj) ) {
				name = _baseIdx[adj];
			} else if( _seqIdx.ContainsKey( adj ) ) {
				name = _seqIdx[adj];
			}

			return name;
		}

		public List<string> GetPrtCodeList() {
			List<string> ary = new List<string>();
			foreach( KeyValuePair<string, string> itm in _seqIdx ) {
				ary.Add(itm.Key);
			}

			ary.Sort();
			return ary;
		}

		/// <summary>
		/// Returned in dictionary enumeration order, not sorted.
		/// </summary>
		public List<string> GetBasicCodeList() {
			List<string> ary = new List<string>();
			foreach (KeyValuePair<string, string> itm in _baseIdx) {
				ary.Add(itm.Key);
			}

			return ary;
		}

		public bool ContainsCode(string code) {
			string adj = AdjustCode(code);
			bool blnRtn = _baseIdx.ContainsKey(adj);
			if (!blnRtn) {
				blnRtn = _seqIdx.ContainsKey(adj);
			}
			return blnRtn;
		}
	}
}
