using System.Collections.Generic;
using System;
using System.Windows.Forms;



namespace MelbeNor.beans {

	/// <summary>
	/// シートデータを管理するクラス
	/// </summary>
	public class SheetContent {

		/// <summary>
		/// シートID
		/// </summary>
		private string _sheetId;

		/// <summary>
		/// セルのコンテンツを保持するハッシュ
		/// </summary>
		private Dictionary<string, CellContent> _contents;

		/// <summary>
		/// 最大ROW数
		/// </summary>
		private int _maxRowNo;

		/// <summary>
		/// 最大COL数
		/// </summary>
		private int _maxColNo;

		/// <summary>
		/// デストラクタ
		/// </summary>
		~SheetContent() {
		}

		/// <summary>
		/// 非表示行
		/// </summary>
		private Dictionary<int, int> _hiddenRows = new Dictionary<int, int>();

		/// <summary>
		/// 非表示列
		/// </summary>
		private Dictionary<int, int> _hiddenCols = new Dictionary<int, int>();

		/// <summary>
		/// チェックボックス列
		/// </summary>
		private Dictionary<int, int> _checkBoxCols = new Dictionary<int, int>();

		/// <summary>
		/// コンボボックス列
		/// </summary>
		private Dictionary<int, int> _combboxCols = new Dictionary<int, int> ();


		/// <summary>
		/// コンストラクタ
		/// </summary>
		public SheetContent(string shtId) {
			_sheetId = shtId;
			_contents = new Dictionary<string, CellContent>();
			_maxRowNo = 0;
			_maxColNo = 0;
		}

		/// <summary>
		/// 書き込み不可設定
		/// </summary>
		public void SetToReadOnly() {
			// This only affects cells already added; cells added afterwards keep their own
			// isWritable value.
			foreach (KeyValuePair<string, CellContent> kv in _contents) {
				kv.Value.isWritable = false;
			}
		}

		/// <summary>
		/// 指定した位置のセルデータを返す
		/// </summary>
		/// <param name="row"></param>
		/// <param name="col"></param>
		/// <returns></returns>
		public CellContent GetCellContent(int row, int col) {

			string key = row.ToString() + "/" + col.ToString();

			// Returns null when no cell has been added at that position.
			CellContent cCont = null;

			if (_contents.ContainsKey(key)) {
				cCont = _contents[key];
			}
			return cCont;
		}

		/// <summary>
		/// 非表示行登録
		/// </summary>
		/// <param name="rowNo"></param>
		public void RegHiddenRow(int rowNo) {
			// Registering the same row again is ignored; only key membership is ever checked.
			if (!_hiddenRows.ContainsKey(rowNo)) {
				_hiddenRows.Add(rowNo, rowNo);
			}
		}

		/// <summary>
		/// 非表示列登録
		/// </summary>
		/// <param name="colNo"></param>
		public void RegHiddenCol(int colNo) {
			if (!_hiddenCols.ContainsKey(colNo)) {
				_hiddenCols.Add(colNo, colNo);
			}
		}


		/// <summary>
		/// チェックボックス列登録
		/// </summary>
		/// <param name="colNo"></param>
		public void RegCheckboxCol(int colNo) {
			if (!_checkBoxCols.ContainsKey(colNo)) {
				_checkBoxCols.Add(colNo, colNo);
			}
		}

		/// <summary>
		/// コンボボックス列登録
		/// </summary>
		/// <param name="colNo"></param>
		public void RegCombboxCol(int colNo) {
			if (!_combboxCols.ContainsKey(colNo)) {
				_combboxCols.Add(colNo, colNo);
			}
		}

		/// <summary>
		/// 非表示行かどうか
		/// </summary>
		/// <param name="rowNo"></param>
		/// <returns></returns>
		public bool IsHiddenRow(int rowNo) {
			bool ret = _hiddenRows.ContainsKey(rowNo);
			return ret;
		}


		/// <summary>
		/// 非表示列かどうか
		/// </summary>
		/// <param name="colNo"></param>
		/// <returns></returns>
		public bool IsHiddenCol(int colNo) {
			bool ret = _hiddenCols.ContainsKey(colNo);
			return ret;
		}

		/// <summary>
		/// チェックボックス列かどうか
		/// </summary>
		/// <param name="colNo"></param>
		/// <returns></returns>
		public bool IsCheckBoxCol(int colNo) {
			bool ret = _checkBoxCols.ContainsKey(colNo);
			return ret;
		}

		/// <summary>
		/// コンボボックス列かどうか
		/// </summary>
		/// <param name="colNo"></param>
		/// <returns></returns>
		public bool IsCombboxCol(int colNo) {
			bool ret = _combboxCols.ContainsKey(colNo);
			return ret;
		}


		/// <summary>
		/// 最大ROW数を返す
		/// </summary>
		/// <returns></returns>
		public int MaxRowNo { 
			get { return _maxRowNo; }
			set { _maxRowNo = value; }
		}

		/// <summary>
		/// 最大COL数を返す
		/// </summary>
		/// <returns></returns>
		public int MaxColNo {
			get { return _maxColNo; }
			set { _maxColNo = value; }
		}

		/// <summary>
		/// セルデータのコレクションを返す
		/// </summary>
		/// <returns>セルデータのコレクション</returns>
		public List<CellContent> GetContents() {

			List<CellContent> cList = new List<CellContent>();

			foreach (KeyValuePair<string, CellContent> kv in _contents) {
				cList.Add(kv.Value);
			}
			return cList;
		}


		/// <summary>
		/// セルデータをセットする
		/// </summary>
		/// <param name="content">セルデータ</param>
		public void AddCellContent(CellContent content) {

			string cVal = content.getContext();
			// Only a cell with non-blank text raises the used range. Blank cells are still stored,
			// but deleteEmptyColRow later drops any that lie beyond the last non-blank row or
			// column.
			if (cVal != null && cVal.Trim().Length > 0) {
				if (content.getRowNo() > _maxRowNo) {
					_maxRowNo = content.getRowNo();
				}
				if (content.getColNo() > _maxColNo) {
					_maxColNo = content.getColNo();
				}
			}

			string key;
			// Cells are keyed as "row/col", e.g. row 3, column 12 gives "3/12". GetCellContent
			// builds the same key, and deleteEmptyColRow splits it at the "/", so all three must
			// keep this format.
			key = content.getRowNo().ToString() + "/" + content.getColNo().ToString();

			// A second cell at the same position replaces the first, since Add throws on a
			// duplicate key.
			if (_contents.ContainsKey(key)) {
				_contents.Remove(key);
			}

			_contents.Add(key, content);
		}

		/// <summary>
		/// シートIDを返す
		/// </summary>
		/// <returns>シートID</returns>
		public string SheetId {
			get { return _sheetId; }
		}


		/// <summary>
		/// 空行空列を削除するメソッド
		/// </summary>
		public void deleteEmptyColRow() {

			// Keys are collected first and removed after the loop, because removing from a
			// Dictionary while enumerating it throws InvalidOperationException.
			List<string> nnCont = new List<string>();

			// シートデータの余分な行列を削除
			foreach (KeyValuePair<string, CellContent> kv in _contents) {
				string wKey = kv.Key;
				int pos = wKey.IndexOf("/");
				int rowNo = int.Parse(wKey.Substring(0, pos));
				int colNo = int.Parse(wKey.Substring(pos + 1));

				// With MaxRowNo 5 and MaxColNo 3, the cells "6/1" and "2/4" are removed. A value
				// assigned through the setters sets the limit used here.
				if (rowNo > _maxRowNo || colNo > _maxColNo) {
					nnCont.Add(wKey);
				}
			}
			for (int i = 0; i < nnCont.Count; i++) {
				_contents.Remove(nnCont[i]);
			}

		}
	}
}
