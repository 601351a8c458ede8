/*
 * Copies a DataGridView into a new sheet of a visible Excel instance: header texts fill row 1, and
 * grid cell (row i, column j) goes to Excel row i + 2, column j + 1, because Excel counts from 1
 * and row 1 holds the headers.
 */
using System;
using System.Windows.Forms;

// Excelオブジェクトの参照
using Excel = Microsoft.Office.Interop.Excel;

namespace MelbeNor.utils {
	class GridExporter {

		/// <summary>
		/// データグリッドの内容をエクセルに出力するメソッド
		/// </summary>
		/// <param name="gd">データグリッド</param>
		public static void Export(DataGridView gd) {
			// エクセルのこのバージョンのオブジェクトを得る
			Excel.Application app = new Excel.Application();

			//表示
			app.Visible = true;

			// 新規にブックを作成
			app.Workbooks.Add(Type.Missing);

			// 新規シートの追加
			Excel.Worksheet sh = app.Worksheets.Add(Type.Missing, Type.Missing, Type.Missing, Type.Missing);

			// グリッドの列名をそのまま引用してセル情報に入れ込みます
			for( int i = 0; i < gd.Columns.Count; i++ ) {
				sh.Cells[1, i + 1].value = gd.Columns[i].HeaderCell.Value;
			}

			// グリッドの値をそのまま引用
			for( int i = 0; i < gd.Rows.Count; i++ ) {
				for( int j = 0; j < gd.Columns.Count; j++ ) {
					// iで行、jで列を指定しているので、2重ループで任意のセルに入れていきます
					sh.Cells[i + 2, j + 1].value = gd[j, i].Value;
				}
			}

			// 開放
			sh = null;
			app = null;
		}

	}
}
