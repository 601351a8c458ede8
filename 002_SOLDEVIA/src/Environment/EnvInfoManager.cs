/*
 * Loads the framework's environment settings from an XML file and serves them through static
 * getters, keeping one shared instance in _inst that each getter builds on first use by calling
 * CreateInstance. SetAppBasePath must run first, since CreateInstance combines its two paths to
 * find the file and also uses the base path to expand leading dots. CreateInstance checks the
 * required elements and reads three more files into an action map, a SQL map and a message map. It
 * throws EnvironmentException on any unreadable file or missing element. UnloadEnvironmentInfo
 * clears the instance, so the next getter reloads everything.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Xml;
using System.Web;
using System.Xml.XPath;

using SOLDEVIA.Dto;
using SOLDEVIA.Common;
using SOLDEVIA.QUANOBEXException;

namespace SOLDEVIA.Environment
{
    public class EnvInfoManager
    {
        /// <summary>
        /// The document element must have this name; CreateInstance throws ERR_MSG_TAG_NOT_FOUND
        /// when the root is named otherwise.
        /// </summary>
        protected const string TAG_ROOT = "QUANOBEX-environment";
        private const string TAG_DB_INFO = "DB-info";
        private const string TAG_APP_CONFIG = "App-config-path";
        private const string TAG_DB_STRING = "DB-connection-string";
        private const string TAG_DB_ADAPTER = "DB-adapter-class-type";
        private const string TAG_ACTION_MAP = "Action-map-config-path";
        private const string TAG_SQL_MAP_CONFIG = "SQL-map-config-path";
        private const string TAG_LOG_PATH = "log-config-path";
        private const string TAG_SQL_MAP = "sql-map";
        private const string TAG_SQL_DEF = "sql-def";
        private const string TAG_MSG_MAP = "message-map-path";
        private const string TAG_MSG_DEF = "msg-def";
        /// <summary>
        /// CreateMessageMap requires this root element name in the message definition file.
        /// </summary>
        private const string TAG_MSG_MAP_ROOT = "msg-map";
        private const string TAG_TEMPLATE_PATH = "report-template-path";
        private const string TAG_REPORT_IO_PATH = "report-io-path";
        /// <summary>
        /// Attribute names: id keys both maps, and str holds the message text.
        /// </summary>
        private const string TAG_ATTRI_ID = "id";
        private const string TAG_ATTRI_STR = "str";
        private const string TAG_DB_SCHEMA = "DB-database-schema-text";

        protected const string CONFIG_FILE_PATH = @"Config\QUANOBEX.config";


        /// <summary>
        /// Null until a getter first calls CreateInstance, and null again after
        /// UnloadEnvironmentInfo. It is assigned only after CreateInstance returns, so a failed
        /// load leaves it null and the next call retries.
        /// </summary>
        protected static EnvInfoManager _inst = null;

        private ActionMap _actionMap;           // アクションマッピング情報
        protected string  _appConfigPath;       // アプリケーション共通設定ファイルパス
		/// <summary>
		/// Keys are upper-cased SQL IDs, so lookups in GetSqlString ignore case.
		/// </summary>
		private Hashtable _sqlMap;              // SQLIDに対応するSQLの連想配列
        private string    _dbAdapterClass;      // データベースアクセスをするクラス
        private string    _dbConnectString;     // データベースへの接続文字列
        private string    _logConfigPath;       // ログ設定ファイルのパス
        /// <summary>
        /// Keys are msg-def id attributes exactly as written. GetMessageString looks up id plus
        /// language letter, so the configured ids must already carry that suffix.
        /// </summary>
        private Hashtable _messageMap;          // メッセージIDに対応するメッセージの連想配列
        /// <summary>
        /// These two paths are static, so they outlive UnloadEnvironmentInfo and apply to every
        /// reload.
        /// </summary>
        protected static string _appBasePath;          // アプリケーションベースのパス
        protected static string _cfgPath;              // 環境定義ファイルパス
        private string _templatePath;           // テンプレートファイルパス
        private string _reportIoPath;           // JavaでのI/O相対パス
        private string _dbSchemaName;           // スキーマ名（DBとして）
        
        /// <summary>
        /// The constructor is protected, so instances come only from CreateInstance or a subclass.
        /// </summary>
        protected EnvInfoManager()
        {
        }

        /// <summary>
        /// Only stores the paths and does not rebuild an instance that is already loaded, so new
        /// paths take effect only after UnloadEnvironmentInfo.
        /// </summary>
        public static void SetAppBasePath(string appBasePath,string cfgPath)
        {
            _appBasePath = appBasePath;
            _cfgPath = cfgPath;
        }
        
        public static void UnloadEnvironmentInfo()
        {
            _inst = null;        
        }
        
        public static ActionMap GetActionMapping()
        { 
            if (_inst == null)
            {
                _inst = CreateInstance();
            }

            return _inst._actionMap;
        }
        
        //　シングルトンを返します。
        protected static EnvInfoManager CreateInstance()
        {
            // 環境定義ファイルパスを生成
            string cnfPath = System.IO.Path.Combine(_appBasePath, _cfgPath.Replace('\\', System.IO.Path.DirectorySeparatorChar));

            // The instance is filled completely before it is returned, so callers never see a
            // half-read configuration. The cnfPath above turns backslashes into the platform
            // separator, e.g. base /app with Config\QUANOBEX.config gives
            // /app/Config/QUANOBEX.config on Linux.
            EnvInfoManager eim = new EnvInfoManager();

            // 環境定義情報を取得
            XmlDocument doc = new XmlDocument();
            try
            {
                doc.Load(cnfPath);
            }
            catch (Exception ex)
            {
                // The failing path becomes the single message parameter, and the load error is
                // kept as the inner exception.
                throw new EnvironmentException(CommonConst.ERR_MSG_CONFIG_FILE_LOAD, new string[]{ cnfPath }, null, "CreateInstance", ex);
            }

            XmlNode root = doc.DocumentElement;

            // DBアクセスアダプタ及びDB定義情報
            
            if (!root.Name.Equals(TAG_ROOT))
            {
                throw new EnvironmentException(CommonConst.ERR_MSG_TAG_NOT_FOUND, new string[] { TAG_ROOT }, null, "CreateInstance", null);
            }

            // アプリケーション共通設定情報パスを取得
            XmlNode cNode = root.SelectSingleNode(TAG_APP_CONFIG);
            // Required elements, in check order: App-config-path; DB-info with its three children;
            // the action map, SQL map and log config paths; and message-map-path. The first
            // missing one stops loading. The report template and I/O paths further down are
            // optional.
            if (cNode == null)
            {
                throw new EnvironmentException(CommonConst.ERR_MSG_TAG_NOT_FOUND, new string[] { TAG_APP_CONFIG }, null, "CreateInstance", null);
            }
            // InnerText is stored untrimmed, as are the other path values except the template
            // path.
            eim._appConfigPath = cNode.InnerText;

            // IDB-Info情報
            cNode = root.SelectSingleNode(TAG_DB_INFO);
            if (cNode == null)
            {
                throw new EnvironmentException(CommonConst.ERR_MSG_TAG_NOT_FOUND, new string[] { TAG_DB_INFO }, null, "CreateInstance", null);
            }

            //　DBコネクションを取得
            XmlNode dbNode = cNode.SelectSingleNode(TAG_DB_STRING);
            if (dbNode == null)
            {
                throw new EnvironmentException(CommonConst.ERR_MSG_TAG_NOT_FOUND, new string[] { TAG_DB_STRING }, null, "CreateInstance", null);
            }
            string tmpDbConn = dbNode.InnerText;

            // Only the value after the last '=' is examined; when it starts with a dot, the base
            // path replaces that dot. Example: base C:\web and Data Source=.\db\a.mdb give Data
            // Source=C:\web\db\a.mdb, because Substring(0, pos + 1) keeps everything up to '=' and
            // Substring(pos + 2) skips the dot.
            int pos = tmpDbConn.LastIndexOf("=");
            // An empty connection string skips this block and leaves _dbConnectString null.
            if (tmpDbConn.Length > 0)
            {
                // ドットは最初の文字とは限らないのでこのようにとった。
                if (!tmpDbConn.Substring(pos + 1, 1).Equals(@"."))
                {
                    eim._dbConnectString = tmpDbConn;
                }
                else
                {
                    eim._dbConnectString = tmpDbConn.Substring(0, pos + 1) + _appBasePath + tmpDbConn.Substring(pos + 2);
                }
            }

            //　DBアダブタクラスを取得
            dbNode = cNode.SelectSingleNode(TAG_DB_ADAPTER);
            if (dbNode == null)
            {
                throw new EnvironmentException(CommonConst.ERR_MSG_TAG_NOT_FOUND, new string[] { TAG_DB_ADAPTER }, null, "CreateInstance", null);
            }
		    // Stored as text for GetDbAdapterClass; GetDbConnector below creates an OleConnector
		    // without reading this value.
		    eim._dbAdapterClass = dbNode.InnerText;

            // DBスキーマ名を取得
            dbNode = cNode.SelectSingleNode(TAG_DB_SCHEMA);
            if (dbNode == null)
            {
                throw new EnvironmentException(CommonConst.ERR_MSG_TAG_NOT_FOUND, new string[] { TAG_DB_SCHEMA }, null, "CreateInstance", null);
            }
            eim._dbSchemaName = dbNode.InnerText;

            //アクションマッピング情報を取得
            cNode = root.SelectSingleNode(TAG_ACTION_MAP);
            if (cNode == null)
            {
                throw new EnvironmentException(CommonConst.ERR_MSG_TAG_NOT_FOUND, new string[] { TAG_ACTION_MAP }, null, "CreateInstance", null);
            }
            // ActionMap's constructor builds the action map from the path text, so errors it
            // raises also surface from CreateInstance.
            eim._actionMap = new ActionMap(cNode.InnerText);

		    // SQLマッピング情報を取得
		    cNode = root.SelectSingleNode(TAG_SQL_MAP_CONFIG);
            if (cNode == null)
            {
                throw new EnvironmentException(CommonConst.ERR_MSG_TAG_NOT_FOUND, new string[] { TAG_SQL_MAP }, null, "CreateInstance", null);
            }
		    // Fills eim._sqlMap; an unreadable SQL file or a duplicate SQL ID aborts the whole
		    // load.
		    eim.CreateSqlMap(cNode.InnerText);

            // ログ定義情報を取得
            cNode = root.SelectSingleNode(TAG_LOG_PATH);
            if (cNode == null)
            {
                throw new EnvironmentException(CommonConst.ERR_MSG_TAG_NOT_FOUND, new string[] { TAG_LOG_PATH }, null, "CreateInstance", null);
            }
            // Only the path is kept; the log configuration itself is not read here.
            eim._logConfigPath = cNode.InnerText;

            // メッセージ定義情報を取得
            cNode = root.SelectSingleNode(TAG_MSG_MAP);
            if (cNode == null)
            {
                throw new EnvironmentException(CommonConst.ERR_MSG_TAG_NOT_FOUND, new string[] { TAG_MSG_MAP }, null, "CreateInstance", null);
            }
            eim.CreateMessageMap(cNode.InnerText);

            //　帳票情報を取得
            cNode = root.SelectSingleNode(TAG_TEMPLATE_PATH);
            // This element is optional. If it is absent, _templatePath stays null. Whitespace-only
            // text is stored as read, because the trimmed copy is used only when it is non-empty.
            if (cNode != null)
            {
                eim._templatePath = cNode.InnerText;
                String templtePath = eim._templatePath.Trim();
                if (templtePath.Length > 0)
                {
                    // Adds a trailing directory separator so callers can append a file name. For
                    // example, "C:\tpl" becomes "C:\tpl\" on Windows and "tpl" becomes "tpl/" on Linux.
                    if (!templtePath.Substring(templtePath.Length - 1).Equals(System.IO.Path.DirectorySeparatorChar.ToString()))
                    {
                        eim._templatePath = templtePath + System.IO.Path.DirectorySeparatorChar;
                    }
                    else
                    {
                        eim._templatePath = templtePath;
                    }
                }
            }

        	// JavaでのI/Oパスを取得(存在しない場合、アプリケーションベースパス)
            cNode = root.SelectSingleNode(TAG_REPORT_IO_PATH);
            // This element is optional. If it is absent, _reportIoPath stays null, and empty text
            // is stored as the empty string.
            if (cNode != null)
            {
                eim._reportIoPath = cNode.InnerText;
                String nodeIoPath = eim._reportIoPath;
                if(nodeIoPath.Length>0)
                {
                    if (!nodeIoPath.Substring(nodeIoPath.Length-1).Equals (System.IO.Path.DirectorySeparatorChar.ToString()))
                    {
                        // The trailing separator is added before the dot check. So ".\out" becomes
                        // base + "\out\", and the base path itself must not end in a separator.
                        nodeIoPath = nodeIoPath + System.IO.Path.DirectorySeparatorChar;
                    }
                    // A leading dot marks a path relative to the base path; only that first
                    // character is dropped before the rest is appended.
                    if ((nodeIoPath.Substring(0, 1)).Equals(@"."))
                    {
                        eim._reportIoPath = _appBasePath + nodeIoPath.Substring(1);
                    }
                    else
                    {
                        eim._reportIoPath = nodeIoPath;
                    }
                }

            }

            return eim;
        }

        //-----------------------------------------
        // sqlMap作成（HashTableに格納）
        //-----------------------------------------
        private void CreateSqlMap(String cnfPath)
        {
		    // Parses the SQL file with XPathDocument and collects every sql-def element at any
		    // depth below the root, not only direct children.
		    XPathDocument doc = null;
		    XPathNavigator xpNav = null;

            // 環境定義情報を取得
            try
            {
                doc = new XPathDocument(cnfPath);
                xpNav = doc.CreateNavigator();
            }
            catch (System.Exception ex)
            {
                throw new EnvironmentException(CommonConst.ERR_MSG_CONFIG_FILE_LOAD, new string[] { cnfPath }, null, "CreateSqlMap", ex);
            }

            // xPath文字列
            String xPath = "descendant::sql-def";

            // xpNav.GetAttribute(属性の名前, 属性がある名前空間のスキーマ定義で定義されているURI);
            // Attributeネームスペースのxsdファイルは定義しないため第二引数はnull
            // Selectで指定ノードの子供の属性を取ってくる
            XPathNodeIterator it = xpNav.Select(xPath);

            // A fresh table is created on each load, so entries from an earlier load never mix in.
            _sqlMap = new Hashtable();
		    // パスに一致している間ループ
            while (it.MoveNext())
            {
                // 名前の名前空間を指定しないと取ってこれないのでxmlファイルから名前を指定する
			    String sql_def = it.Current.Value.Trim();

			    // GetAttribute returns an empty string when id is missing, so such sql-def
			    // elements are skipped without error. The stored SQL is the element's trimmed
			    // text.
			    String id = it.Current.GetAttribute(TAG_ATTRI_ID,"");
                if (id != null && id.Length > 0)
                {
				    // Hashtable.Add throws on a repeated key, which is reported as
				    // ERR_MSG_SQL_ID_EXISTED. Because keys are upper-cased, ids that differ only
				    // in case, such as selUser and SELUSER, count as duplicates.
				    try{
					    // 連想配列にキーを入れる
					    _sqlMap.Add(id.ToUpper(), sql_def);
				    }
                    catch (System.Exception ex)
                    {
                        throw new EnvironmentException(CommonConst.ERR_MSG_SQL_ID_EXISTED, new string[] { id }, null, "CreateSqlMap", ex);
					}
				}
		    }
        }

        //---------------------------------------------------
        // メッセージマップを作る
        // DOMで実装
        //----------------------------------------------------
        private void CreateMessageMap(String cnfPath)
        {
            XmlDocument doc = new XmlDocument();
            try
            {
                doc.Load(cnfPath);
            }
            catch (System.Exception ex)
            {
                throw new EnvironmentException(CommonConst.ERR_MSG_CONFIG_FILE_LOAD, new string[] { cnfPath }, null, "CreateMessageMap", ex);
            }
            
            _messageMap = new Hashtable();

            XmlNode root = doc.DocumentElement;
            // Enumerates only the root's direct children; msg-def elements nested deeper are
            // ignored, as are nodes with any other name.
            System.Collections.IEnumerator ienum = root.GetEnumerator();
            
            if (!root.Name.Equals(TAG_MSG_MAP_ROOT))
            {
                throw new EnvironmentException(CommonConst.ERR_MSG_TAG_NOT_FOUND, new String[] { TAG_MSG_MAP }, null, "CreateMessageMap", null);
            }
            while (ienum.MoveNext())
            {
                XmlNode node = (XmlNode)ienum.Current;
                if (node.Name.Equals(TAG_MSG_DEF))
                    {
                    // A missing id or str attribute makes the indexer return null and .Value
                    // throw, which the outer catch reports as ERR_MSG_TAG_NOT_FOUND.
                    try
                    {
                        XmlAttributeCollection attr = node.Attributes;
                        String id = attr[TAG_ATTRI_ID].Value;
                        String msg = attr[TAG_ATTRI_STR].Value;

                        // A repeated id throws ERR_MSG_ID_EXISTED here, but the outer catch wraps
                        // it again, so callers see ERR_MSG_TAG_NOT_FOUND with the duplicate error
                        // as its inner exception. Message ids are case-sensitive, unlike SQL ids.
                        try
                        {
                            _messageMap.Add(id, msg);
                        }
                        catch (System.Exception ex)
                        {
                            throw new EnvironmentException(CommonConst.ERR_MSG_ID_EXISTED, new String[] { id }, null, "CreateMessageMap", ex);
                        }

                    }
                    catch (Exception ex)
                    {
                        throw new EnvironmentException(CommonConst.ERR_MSG_TAG_NOT_FOUND, new String[] { TAG_SQL_DEF }, null, "CreateSqlMap", ex);
                    }
                }
            }

        }

        //-----------------------    
        // よく使われるメソッド群
        //-----------------------

        public static string GetSqlString(string sqlId, List<SqlParam> param)
        {
            // Every public getter starts with this same lazy load.
            if (_inst == null)
            {
                _inst = CreateInstance();
            }

		    string sql = null;
		    try {
			    // The id is upper-cased to match CreateSqlMap's keys. A null sqlId makes ToUpper
			    // throw, which the catch reports as ERR_MSG_SQL_NOT_FOUND.
			    sql = (String)_inst._sqlMap[sqlId.ToUpper()];
			    SqlCreator sc = new SqlCreator();
			    // The raw SQL and the parameters go to SqlCreator; any exception it raises is also
			    // reported as ERR_MSG_SQL_NOT_FOUND, with the original as the inner exception.
			    sql = sc.createSql(sql, param, true);
		    } catch (Exception ex) {
			    throw new EnvironmentException(CommonConst.ERR_MSG_SQL_NOT_FOUND,
					    new String[]{sqlId}, null, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);		
		    }
		
		    // A null SQL string after SqlCreator is reported with the same message ID but no inner
		    // exception.
		    if (sql == null){
			    throw new EnvironmentException(CommonConst.ERR_MSG_SQL_NOT_FOUND,new String[]{sqlId},null,"GetSqlString",null);
		    }

            return sql;
        }

        //-----------------------
        // DBコネクタ取得
        //-----------------------
        public static IDBConnector GetDbConnector()
        {
            if (_inst == null)
            {
                _inst = CreateInstance();
            }

            // Creates a new OleConnector on every call and keeps no reference to it, so closing it
            // is left to the caller.
            IDBConnector dbc = null;
            try
            {
                dbc = new OleConnector(_inst._dbConnectString);
            }
            catch (Exception ex)
            {
                // Constructor failures become ERR_MSG_DB_CONNECTION_ERROR, with the original as
                // the inner exception.
                throw new EnvironmentException(CommonConst.ERR_MSG_DB_CONNECTION_ERROR,
                    new String[] { _inst._dbConnectString }, null, "GetDbConnector", ex);
            }

            return dbc;
        }

        //----------------------------
        // 環境情報から帳票情報を取得
        //----------------------------
        public static string GetReportIoPath()
        {
            if (_inst == null)
            {
                _inst = CreateInstance();
            }
            // Returns null when report-io-path is absent from the configuration.
            return _inst._reportIoPath;
        }

        //---------------------------------
        // アプリケーションコンフィグパスを取得
        //---------------------------------

        public static string GetAppConfigPath()
        {
            if (_inst == null)
            {
                _inst = CreateInstance();
            }

            return _inst._appConfigPath;
        }

        //-------------------------------------
        // DBアダプタクラスを取得
        //-------------------------------------

        public static string GetDbAdapterClass()
        {
            if (_inst == null)
            {
                _inst = CreateInstance();
            }

            return _inst._dbAdapterClass;
        }

        //------------------------
        // ログ設定ファイルパス取得
        //------------------------

        public static string GetLogConfigPath()
        {
            if (_inst == null)
            {
                _inst = CreateInstance();
            }

            return _inst._logConfigPath;
        }

        //------------------
        // メッセージマップ
        //------------------
        public static string GetMessageString(String id, String lng, String[] para)
        {
            if (_inst == null)
            {
                _inst = CreateInstance();
            }

            // The lookup key is the id followed by the language letter, e.g. MFW001E with J gives
            // MFW001EJ.
            string msg = "";
            try
            {
                // With parameters, string.Format fills {0}, {1} and so on. An unknown key passes
                // null to Format, which throws ArgumentNullException, and a placeholder beyond the
                // array throws FormatException; both are reported as ERR_MSG_MESSAGE_NOT_FOUND.
                if (para != null)
                {
                    msg = string.Format((String)_inst._messageMap[id + lng], para);
                }
                else
                {
                    msg = (String)_inst._messageMap[id + lng];
                }
            }
            catch (System.Exception ex)
            {
                throw new EnvironmentException(CommonConst.ERR_MSG_MESSAGE_NOT_FOUND,
                    new String[] { id + lng }, null, "GetMessageString", ex);
            }

            // Without parameters, an unknown key yields null rather than an exception, so it is
            // reported here instead.
            if (msg == null)
            {
                throw new EnvironmentException(CommonConst.ERR_MSG_MESSAGE_NOT_FOUND,
                  new String[] { id + lng }, null, "GetMessageString", null);
            }

            return msg;
        }

        //------------------
        // アプリクラスを取得
        //------------------
        public static string GetAppLogicClassPath(string url, string actionName)
        {
            if (_inst == null)
            {
                _inst = CreateInstance();
            }

            String ans="";
            try
            {
                // The URL is lower-cased before the lookup, but the action name is passed as
                // given. Any exception from the lookup, including one from a null url or a null
                // ActionInfo, is reported as ERR_MSG_ACTION_NOT_FOUND with url:action as the
                // parameter.
                ActionInfo ai = _inst._actionMap.GetActionInfo(url.ToLower(), actionName);
                ans = ai.GetClassPath();
            }
            catch (System.Exception ex)
            {
                throw new EnvironmentException(CommonConst.ERR_MSG_ACTION_NOT_FOUND,
                    new String[] { url+":"+actionName },
                         null, "GetAppLogicClassPath", ex);
            }

            return ans;
        }
        public static string GetAppLogicAsmName(string url, string actionName)
        {
            if (_inst == null)
            {
                _inst = CreateInstance();
            }

            String ans = "";
            try
            {
                // Performs the same lookup as GetAppLogicClassPath but returns the entry's
                // assembly name instead of its class path.
                ActionInfo ai = _inst._actionMap.GetActionInfo(url.ToLower(), actionName);
                ans = ai.GetAsmName();
            }
            catch (System.Exception ex)
            {
                throw new EnvironmentException(CommonConst.ERR_MSG_ACTION_NOT_FOUND,
                    new String[] { url + ":" + actionName },
                         null, "GetAppLogicClassPath", ex);
            }

            return ans;
        }
        
        //------------------
        // 遷移先URLを取得
        //------------------
        public static string GetTransferUrl(string url, string actionName, string transName)
        {
            if (_inst == null)
            {
                _inst = CreateInstance();
            }

            string ans = "";
            try
            {
                // The transition name is resolved on the ActionInfo found for the url and action;
                // the error carries both url:action and transName as parameters.
                ActionInfo ai = _inst._actionMap.GetActionInfo(url.ToLower(), actionName);
                ans = ai.GetTransUrl(transName);
            }
            catch (System.Exception ex)
            {
                throw new EnvironmentException(CommonConst.ERR_MSG_TRANS_URL_NOT_FOUND,
                    new String[] { url+":"+actionName,transName }, null, "GetAppLogicClassPath", ex);
            }

            return ans;
        }

        public static String GetSchemaName()
        {
            if (_inst == null)
            {
                _inst = CreateInstance();
            }
            return _inst._dbSchemaName;
        }

        /// <summary>
        /// テンプレートファイルパスを取得。
        /// </summary>
        /// <returns>テンプレートファイルパス</returns>
        public static String GetTemplatePath()
        {
            // Returns null when report-template-path is absent; otherwise a non-blank value ends
            // with the directory separator.
            if (_inst == null)
            {
                _inst = CreateInstance();
            }
            return _inst._templatePath;
        }
    }
}
