/*
 * Holds shared string values: MFW message IDs for framework errors, parameter and separator text,
 * flag values, a session key, language letters and XML node names for logging. The const members
 * are compiled into callers, while the public static fields are read at run time.
 */
using System;

namespace SOLDEVIA.Common
{
    /// <summary>
    /// 各種定数を定義しています
    /// </summary>
    public static class CommonConst
    {
        #region

        // エラーメッセージ情報
        public static String ERR_MSG_DATA_ACCESS_ERROR = "MFW001E";
        /// <summary>
        /// These MFW codes serve as message IDs; EnvInfoManager passes them to EnvironmentException
        /// with the failing item, such as a tag or file path, as the message parameter.
        /// </summary>
        public static String ERR_MSG_REQUISITE_PARA_NOT_EXIST = "MFW002E";
        public const String ERR_MSG_TRANSID_EXISTED = "MFW007E";
        public const String ERR_MSG_TRANS_URL_NOT_FOUND = "MFW008E";
        public const String ERR_MSG_ACTION_NOT_FOUND = "MFW009E";
        public const String ERR_MSG_ACTION_LOAD = "MFW010E";
		public const String ERR_MSG_ACTION_DEF = "MFW011E";
		public const String ERR_MSG_CONFIG_FILE_LOAD = "MFW012E";
		public const String ERR_MSG_TAG_NOT_FOUND = "MFW013E";
		public const string ERR_MSG_SQL_ID_EXISTED = "MFW014E";
		public const string ERR_MSG_SQL_NOT_FOUND = "MFW015E";
		public const string ERR_MSG_MESSAGE_NOT_FOUND = "MFW016E";
		public const String ERR_MSG_ID_EXISTED = "MFW017E";
		public const String ERR_MSG_ACTION_FAILED = "MFW019E";
		/// <summary>
		/// MFW018E is declared after MFW019E; only the string value matters, not the order of
		/// declaration.
		/// </summary>
		public const String ERR_MSG_ID_SYSTEMERROR = "MFW018E";

		// エラー情報
		public static string ERR_MSG_CREATE_INSTANCE_ERROR = "MFW003E";
		/// <summary>
		/// EnvInfoManager.GetDbConnector raises ERR_MSG_DB_CONNECTION_ERROR when creating its
		/// connector fails.
		/// </summary>
		public static string ERR_MSG_DB_CONNECTION_ERROR = "MFW004E";
		public static string ERR_MSG_DB_TRANSCATION_ERROR = "MFW005E";
		public static string ERR_MSG_DB_TRANSCATION_NOT_EXIST = "MFW006E";
		

        //パラメータ情報
		public static string PARA_KEY_STRING_SQL_ID = "SqlID";
        public static string SPECIAL_CHARACTER_1 = "@";
        public static string SPECIAL_CHARACTER_COMMA = ",";
        public static string SPECIAL_CHARACTER_DOT = ".";
        public static string SPECIAL_CHAR_COLON = ":";
        /// <summary>
        /// Unlike the other separators, this one carries a trailing space after the semicolon.
        /// </summary>
        public static string SPECIAL_CHAR_SEMICOLON = "; ";
        public static string SCHEMA_REPLACE_NAME = "%DataBaseName%";

        //フラグ情報に使用するアイテム名
        public static String FLG_ON_NUMBER_VALUE = "1";
        /// <summary>
        /// Flag values are the strings "1" and "0", so comparisons must be made against strings,
        /// not integers.
        /// </summary>
        public static String FLG_OFF_NUMBER_VALUE = "0";

		//　SESSION変数ID
		public const string SESSION_VAR_ACTION_NAME = "ActionName";

		// 言語
		public static String LANGUAGE_TYPE_ENGLISH = "E";
        /// <summary>
        /// EnvInfoManager.GetMessageString appends a language letter to the message ID to form its
        /// lookup key, e.g. MFW001E plus J gives MFW001EJ.
        /// </summary>
        public static String LANGUAGE_TYPE_JAPANESE = "J";
        public static String LANGUAGE_TYPE_CHINAESE = "C";

        // 共通ログ出力タグ
        public static String LOG_XML_NODE_SYS_LOG = "SysLog";
        public static String LOG_XML_NODE_DATE = "Date";
        public static String LOG_XML_NODE_NAME_SPACE = "NameSpace";
        public static String LOG_XML_NODE_METHOD = "Method";
        public static String LOG_XML_NODE_INNER_EXCEPTION = "InnerException";
        public static String LOG_XML_NODE_STACK = "Stack";
        public static String LOG_XML_NODE_POS = "Pos";
        public static String LOG_XML_NODE_EXCEPTION_TYPE = "ExceptionType";
        /// <summary>
        /// These two node names contain a dot as part of the name itself.
        /// </summary>
        public static String LOG_XML_NODE_MESSAGE_ID = "Message.ID";
        public static String LOG_XML_NODE_MESSAGE_BODY = "Message.Body";
        public static String LOG_XML_NODE_TRACE_INFORMATION = "TraceInformation";
        public static String LOG_XML_NODE_STACK_TRACE = "StackTrace";
        public static String LOG_XML_NODE_MESSAGE = "Message";
        /// <summary>
        /// Unlike the other entries, this is a full closing tag rather than a bare node name.
        /// </summary>
        public static String LOG_XML_NODE_END_ROOT = "</root>";
        #endregion
    }

}
