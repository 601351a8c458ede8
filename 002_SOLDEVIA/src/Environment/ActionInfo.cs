using System;
using System.Collections;
using log4net;
using log4net.Config;
using SOLDEVIA.QUANOBEXException;

namespace SOLDEVIA.Environment
{
	/// <summary>
	/// Action情報を保持するクラス
	/// </summary>
	public class ActionInfo
	{
		/// <summary>
		/// Actionのパス
		/// </summary>
		private string _actionClassPath = null;

		/// <summary>
		/// Actionのアセンブリファイル名
		/// </summary>
		private string _actionClassAsmName = null;

		/// <summary>
		/// トランザクションとURLのマップ情報
		/// </summary>
		private Hashtable _transInfo = null;

		/// <summary>
		/// ActionInfoオブジェクトのデストラクタ
		/// </summary>
		~ActionInfo()
		{

		}
		

		/// <summary>
		/// Actionのアンマップ処理を行う
		/// </summary>
		public virtual void Dispose()
		{			
		}
		

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="classPath">Actionクラスのフルパス</param>
		/// <param name="asmName">Actionクラスのアセンブリ名</param>
		public ActionInfo(string classPath,string asmName)
		{
			_actionClassPath = classPath;
			this._actionClassAsmName = asmName;
			// The forward table starts empty and is filled by AddTransInst, keyed by forward name.
			this._transInfo = new Hashtable();
		}

		/// <summary>
		/// Actionクラスが呼び出すトランザクションの情報を保有する
		/// </summary>
		/// <param name="transId">トランザクション名</param>
		/// <param name="transUrl">トランザクションのパス</param>
		public void AddTransInst(string transId ,string transUrl)
		{
			try
			{
				// Hashtable.Add throws on a null or repeated name, reported as MFW007E with both
				// values.
				_transInfo.Add(transId,transUrl);
			}
			catch(Exception e){
				string[] token = {transId,transUrl};
				throw new EnvironmentException("MFW007E",token,null,"AddTransInst",e);		
			}
		}

		/// <summary>
		/// Actionクラスのクラスパスを公開する
		/// </summary>
		/// <returns>Actionクラスのフルクラスパス</returns>
		public string GetClassPath()
		{
			return _actionClassPath;
		}

		/// <summary>
		/// Actionクラスのアセンブリファイル名を公開する
		/// </summary>
		/// <returns>Actionクラスのアセンブリファイル名</returns>
		public string GetAsmName()
		{
			return _actionClassAsmName ;
		}

		/// <summary>
		/// 要求トランザクションに対応したURLを返す
		/// </summary>
		/// <param name="transId">トランザクションの識別子</param>
		/// <returns>URL</returns>
		public string GetTransUrl(string transId)
		{
			try
			{
				// A name that was never added returns null instead of throwing; only a null name
				// reaches MFW008E.
				return (string)_transInfo[transId];
			}
			catch(Exception e){
				// The first token is empty because this object does not keep its action path.
				string[] token = {"",transId};
				throw new EnvironmentException("MFW008E",token,null,"GetTransUrl",e);		
			}
		}

	}
}
