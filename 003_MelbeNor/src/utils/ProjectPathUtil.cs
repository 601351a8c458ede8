/*
 * Builds the folder paths and file names used for a project's input and simulation results, and
 * creates folder trees on local or UNC paths. GetIoPath is the root that the folder paths are
 * built on. CreateFolder walks a backslash-separated path level by level, and for network paths it
 * calls ShareFolder on each level to add an access rule.
 */
using System;
using System.Windows.Forms;
using SOLDEVIA.Environment;
using SOLDEVIA.Util;
using MelbeNor.constant;

namespace MelbeNor.utils
{
	/// <summary>
	/// プロジェクトのフォルダパス・ファイル名を扱う
	/// </summary>
	public class ProjectPathUtil
	{
		/// <summary>
		/// IOフォルダパスを返す。
		/// </summary>
		/// <param name="pjName"></param>
		/// <returns></returns>
		public static string GetIoPath(string pjName)
		{
			// データ格納場所
			string path = EnvInfoManager.GetReportIoPath();
			// The STD or DEV folder constant is appended with no separator, and the project name
			// follows after a separator.
			if(CommonConst.isStdReport()){
				path += CommonConst.FOLDER_STD;
			}else{
				path += CommonConst.FOLDER_DEV;
			}
			path = path + System.IO.Path.DirectorySeparatorChar + pjName;
			
			return path;
		}
		
		/// <summary>
		/// XLSファイル名を返す。
		/// </summary>
		/// <param name="pjName"></param>
		/// <returns></returns>
		public static string GetInputFileName(string pjName)
		{
			return pjName + "_Input.xlsx";
		}
		
		/// <summary>
		/// シミュレーション結果保存用のフォルダパスを返す。
		/// </summary>
		/// <param name="pjName"></param>
		/// <param name="simName">シミュレーションフォルダ</param>
		/// <returns></returns>
		public static string GetSimResultFolderPath(string pjName, string simName)
		{
			string path = ProjectPathUtil.GetIoPath(pjName);
			
			// The returned path ends with a separator, so a file name can be appended directly.
			string ouputMdlPath= path + System.IO.Path.DirectorySeparatorChar + "SimResults" + System.IO.Path.DirectorySeparatorChar + simName + System.IO.Path.DirectorySeparatorChar;
			
			return ouputMdlPath;
		}
		
		/// <summary>
		/// シミュレーション結果ファイルのファイル名を返す。
		/// </summary>
		/// <param name="pjName"></param>
		/// <returns></returns>
		public static string GetSimResultFileName(string pjName){
			
			String fileNm  = pjName + "_" + CommonConst.REPORT_FILE_A6;
			return fileNm;
		}
		
		public static bool CreateFolder(string path)
		{
			bool ret = true;
			try{
				bool isNetPath = false;
				// A path starting with two backslashes is treated as a UNC path. The server part
				// is rejoined to the first element, so \\srv\share\pj splits into "\\srv", "share"
				// and "pj".
				if(path.Length > 2 && path.Substring(0,2).Equals("\\\\")){
					isNetPath = true;
				}
				
				string[] aryPath = null;
				if(isNetPath){
					aryPath = path.Substring(2).Split('\\');
					aryPath[0] = "\\\\" + aryPath[0];
				}else{
					aryPath = path.Split('\\');
				}

				string chkPath = path;
				if(aryPath.Length > 0){
					chkPath = aryPath[0];
				}

				// The first element, such as "C:", is created only for local paths. The loop then
				// creates each deeper level in turn.
				if(!isNetPath && !System.IO.Directory.Exists(chkPath))
				{
					System.IO.Directory.CreateDirectory(chkPath);
				}
				
				for(int k=1; k < aryPath.Length; k++){
					chkPath = chkPath + "\\" + aryPath[k];
					if(!System.IO.Directory.Exists(chkPath))
					{
						System.IO.Directory.CreateDirectory(chkPath);
					}
					
					// On network paths, every level from the share downward gets the access rule,
					// whether or not it was just created.
					if(isNetPath){
						ShareFolder(chkPath);
					}
				}

			}catch(Exception){
				// Any exception returns false instead of propagating, and folders created before
				// the failure remain.
				ret = false;
			}
			
			return ret;
		}
		
		/// <summary>
		/// フォルダを共有する。
		/// </summary>
		/// <param name="path"></param>
		public static void ShareFolder(string path)
		{
			// Sets a filesystem access rule rather than creating a network share. Authenticated
			// Users get Modify rights, inherited by subfolders and files.
			System.Security.AccessControl.FileSystemAccessRule allowRule = new System.Security.AccessControl.FileSystemAccessRule(
				 new System.Security.Principal.SecurityIdentifier(System.Security.Principal.WellKnownSidType.AuthenticatedUserSid, null), // 認証済みユーザーを示すSID
				 System.Security.AccessControl.FileSystemRights.Modify,                         // 変更を許可する
				 System.Security.AccessControl.InheritanceFlags.ContainerInherit |
				 System.Security.AccessControl.InheritanceFlags.ObjectInherit,
				 System.Security.AccessControl.PropagationFlags.None,
				 System.Security.AccessControl.AccessControlType.Allow);
			
			// 現在設定されているアクセスコントロールを取得する
			System.Security.AccessControl.DirectorySecurity directorySecurity = System.IO.Directory.GetAccessControl(path);
			// SetAccessRule replaces any existing Allow rule for that identity, and the change
			// takes effect only when it is written back on the next line.
			directorySecurity.SetAccessRule(allowRule);
			System.IO.Directory.SetAccessControl(path, directorySecurity);    
		}
	}
}
