/*
 * Shows message boxes after filling numbered placeholders: each param[i] replaces every occurrence
 * of {%i}, so "Item {%0} of {%1}" with "3" and "5" becomes "Item 3 of 5". A null param leaves the
 * text unchanged.
 */
using System.Windows.Forms;


namespace MelbeNor.utils {
	class MsgUtil {
		public static void ShowMessage(string msg, string title, params string[] param) {
			string allMesage = msg;
			if( param != null ) {
				for( int i = 0; i < param.Length; i++ ) {
					string key = "{%" + i + "}";
					allMesage = allMesage.Replace(key, param[i]);
				}
			}
			MessageBox.Show(allMesage, title);
		}

		/// <summary>
		/// The Yes/No and Yes/No/Cancel variants return the button the user pressed.
		/// </summary>
		public static DialogResult ShowYesNoSelectMessage(string msg, string title, string[] param = null) {
			string allMesage = msg;
			if( param != null ) {
				for( int i = 0; i < param.Length; i++ ) {
					string key = "{%" + i + "}";
					allMesage = allMesage.Replace(key, param[i]);
				}
			}
			DialogResult result = MessageBox.Show(allMesage, title, MessageBoxButtons.YesNo);
			return result;
		}
		public static DialogResult ShowYesNoCancelMessage(string msg, string title, string[] param = null) {
			string allMesage = msg;
			if( param != null ) {
				for( int i = 0; i < param.Length; i++ ) {
					string key = "{%" + i + "}";
					allMesage = allMesage.Replace(key, param[i]);
				}
			}
			DialogResult result = MessageBox.Show(allMesage, title, MessageBoxButtons.YesNoCancel);
			return result;
		}
	}
}
