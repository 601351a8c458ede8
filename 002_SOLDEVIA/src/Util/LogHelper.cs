/*
 * Static logging front end over log4net that names each logger after the class and method that
 * called the helper. The first log call configures log4net once from the file path given by
 * configuration. After that, each helper prefixes its message with the caller's name and writes at
 * its own level.
 */
using System;
using System.Reflection;
using SOLDEVIA.Environment;

namespace SOLDEVIA.Util
{
    /// <summary>
    /// 日誌をするツール
    /// </summary>
    public class LogHelper
    {
        /// <summary>
        /// Serves only as a marker that log4net configuration has run.
        /// </summary>
        private static LogHelper _inst;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        private LogHelper()
        {
            //log4net.dllの設定ファイルのパスを取得
            String configFilePath =  EnvInfoManager.GetLogConfigPath();
            //log4net.dllの設定ファイルを読み込む
            log4net.Config.XmlConfigurator.Configure(new System.IO.FileInfo(configFilePath));
        }

        /// <summary>
        /// メソッド開始
        /// </summary>
        public static void MethodBegin()
        {
            String methodName = "";
            log4net.ILog logger = GetLogger(out methodName);

            // Begin and end markers are written at Info level, so they appear only when Info is
            // enabled for that caller's logger.
            logger.Info(methodName + ": --- Begin ...");
        }

        /// <summary>
        /// メソッド終了
        /// </summary>
        public static void MethodEnd()
        {
            String methodName = "";
            log4net.ILog logger = GetLogger(out methodName);

            logger.Info(methodName + ": --- End");
        }

        /// <summary>
        /// Info用
        /// </summary>
        /// <param name="msg"></param>
        public static void Info(String msg)
        {
            String methodName = "";
            log4net.ILog logger = GetLogger(out methodName);

            logger.Info(methodName + ":" + "    " + msg);
        }

        /// <summary>
        /// Debug用
        /// </summary>
        /// <param name="msg"></param>
        public static void Debug(String msg)
        {
            String methodName = "";
            log4net.ILog logger = GetLogger(out methodName);
            logger.Debug(methodName + ":" + "    " + msg);
        }

        /// <summary>
        /// Error用
        /// </summary>
        /// <param name="msg"></param>
        public static void Error(String msg)
        {
            String methodName = "";
            log4net.ILog logger = GetLogger(out methodName);
            logger.Error(methodName + ":" + "    " + msg);
        }

        /// <summary>
        /// Fatal用
        /// </summary>
        /// <param name="msg"></param>
        public static void Fatal(String msg)
        {
            String methodName = "";
            log4net.ILog logger = GetLogger(out methodName);
            logger.Fatal(methodName + ":" + "    " + msg);
        }

        /// <summary>
        /// Warn用
        /// </summary>
        /// <param name="msg"></param>
        public static void Warn(String msg)
        {
            String methodName = "";
            log4net.ILog logger = GetLogger(out methodName);
            logger.Warn(methodName + ":" + "    " + msg);
        }

        /// <summary>
        /// log4Netのログを設置
        /// </summary>
        /// <param name="methodName">呼び出し先メソッド名</param>
        /// <returns>ログオブジェクト</returns>
        private static log4net.ILog GetLogger(out String methodName)
        {

            // The first call creates the instance, whose constructor loads the log4net
            // configuration file; later calls skip that step.
            if (_inst == null)
            {
                _inst = new LogHelper();
            }

            //呼び元のメソッドを取得する
            System.Diagnostics.StackFrame sFrame = new System.Diagnostics.StackFrame(2);
            // Frame 0 is GetLogger and frame 1 the public helper, so frame 2 is the code that
            // called the helper.
            MethodBase mBase = sFrame.GetMethod();
            string clsName = mBase.ReflectedType.FullName;
            string mthName = mBase.Name;

            // For example, Info("saved") called from method Save of Ns.OrderLogic gives logger
            // name "Ns.OrderLogic.Save" and message "Ns.OrderLogic.Save:    saved".
            methodName = (clsName + "." + mthName);

            // log4net returns the same logger for the same name, so each calling method maps to
            // one named logger whose level and output come from the configuration.
            log4net.ILog log = log4net.LogManager.GetLogger(methodName);

            return log;
        }

    }
}
