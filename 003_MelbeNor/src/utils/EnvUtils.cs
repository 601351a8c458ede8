/*
 * Reads the machine name and logged-in user name from Environment and joins them for identifying
 * the client.
 */
using System;
using System.Windows.Forms;

namespace MelbeNor.utils
{
    /// <summary>
    /// 動作する環境の情報を取るユーティリティ
    /// </summary>
    public class EnvUtils
    {
        /// <summary>
        /// クライアントPC名とログイン名を接続する
        /// </summary>
        /// <returns>クライアントPC名＋ログイン名</returns>
        public static String GetLoginInfo()
        {
            // Joined with a colon: machine PC01 and user user01 give "PC01:user01".
            String pcName = GetClientPcName();
            String userName= GetLoginUserName();

            String rtnVal = pcName + ":" + userName;
            return rtnVal;
        }

        /// <summary>
        /// クライアントPC名を返す
        /// </summary>
        /// <returns>クライアントPC名</returns>
        public static String GetClientPcName()
        {
            return Environment.MachineName;
        }
        /// <summary>
        /// ログイン名を返す
        /// </summary>
        /// <returns>ログイン名</returns>
        public static String GetLoginUserName()
        {
            return Environment.UserName;
        }
    }
}
