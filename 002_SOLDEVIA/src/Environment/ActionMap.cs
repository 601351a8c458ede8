/*
 * Reads an XML action file into a table of ActionInfo entries, each holding a class type, an
 * assembly name and its forward name-to-path pairs. The constructor parses the whole file at once,
 * and GetActionInfo rebuilds the same key form to find an entry.
 */
using System;
using System.Collections;
using System.Xml;
using SOLDEVIA.QUANOBEXException;

namespace SOLDEVIA.Environment
{
	/// <summary>
	/// アクションファイルを読み込み、アクション情報の
	/// 有効化を行ったり、アクション情報を公開するクラス
	/// </summary>
	public class ActionMap
	{
		/// <summary>
		/// Actionのクラス情報
		/// </summary>
		private Hashtable _actions = null;

		/// <summary>
		/// ActionMapオブジェクトのデストラクタ
		/// </summary>
		~ActionMap()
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
		/// <param name="path">アクションファイルのパス</param>
		public ActionMap(string path)		
		{
			XmlDocument doc = new XmlDocument();
			// With no resolver, Load does not fetch external resources such as DTDs.
			doc.XmlResolver = null;
			this._actions = new Hashtable();

			
			XmlNode root;
			
			try
			{
				doc.Load(path);

				//ドキュメントの取得
				root = doc.DocumentElement;

			}
			catch(Exception e)
			{
				string[] token = {path};
				throw new EnvironmentException("MFW010E",token,null,"ActionMap",e);	
			}
					
			foreach(XmlNode node in root)
			{
				// Only child elements named "Action" are read; the if governs the whole try block.
				if(node.Name.Equals("Action"))
				try
				{
					XmlAttributeCollection attributes = node.Attributes;
					
					// A missing attribute yields null, so .Value throws and the node is reported
					// as MFW011E.
					string sitid = attributes["path"].Value.ToLower();
					string actionname = attributes["action-name"].Value;
					string classtype = attributes["class-type"].Value;
					string asmname = attributes["asm-name"].Value;

					ActionInfo actioninfo = new ActionInfo(classtype,asmname);
					
					foreach(XmlNode paramNode in node)
					{
						if(paramNode.Name.Equals("forward"))
						{
							XmlAttributeCollection attributesparam = paramNode.Attributes;
							string transname = attributesparam["name"].Value;
							string transurl = attributesparam["path"].Value;
							actioninfo.AddTransInst(transname,transurl);
						}
					}
					
					// For example, path " /Menu.aspx" and action-name "Search" give the key
					// "/menu.aspx:Search".
					sitid = sitid.Trim() + ":" + actionname.Trim();
					// Hashtable.Add throws on a duplicate key, so a repeated path and action pair
					// stops the whole load.
					this._actions.Add(sitid,actioninfo);
				}
				catch(Exception e){
					string[] token = {node.OuterXml};
					throw new EnvironmentException("MFW011E",token,null,"ActionMap",e);
				}		
			}
		}
		
		/// <summary>
		/// リクエスト画面ＩＤに該当するActionInfoを返す
		/// </summary>
		/// <param name="actionId">リクエスト画面ＩＤ（ページのパス）</param>
		/// <param name="actionName">Action名</param>
		/// <returns>画面ＩＤに該当するActionInfo</returns>
		public ActionInfo GetActionInfo(string actionId, string actionName)
		{
			// This must match the key built in the constructor; the action name keeps its case. A
			// null argument throws here, outside the try.
			var key = actionId.ToLower().Trim() + ":" + actionName.Trim();
			try
			{
				// An unknown key returns null instead of throwing.
				return (ActionInfo)_actions[key];
			}
			catch(Exception e)
			{
				string[] token = {key};
				throw new EnvironmentException("MFW009E",token,null,"GetActionInfo",e);	
			}
		}		

	}	
}
