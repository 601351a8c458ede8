/*
 * Builds a business-logic or service object by reflection from its Type and gives it the connector
 * before returning it. Failures become MitenixLogicException in two groups. A null type or missing
 * assembly gives the missing-parameter id; creation or connection-setting errors give the
 * instance-creation id. The creation catches keep the original exception as inner exception.
 */
using System;
using System.Reflection;
using SOLDEVIA.QUANOBEXException;
using SOLDEVIA.Common;
using System.Collections;

namespace SOLDEVIA.MitenixLogic
{
    public class MitenixLogicFactory
    {
        //
        //
        //定数
        //
        //
        private const String STRING_CLASS_TYPE = "classType";
        private const String STRING_DB_CONNECTION = "dbConnection";
        private const String STRING_TEXT_NO_DB_CONNECTION = "can not get db connection";
        private const String STRING_NO_CLASS_TYPE = "no class type";

        /// <summary>
        /// デフォルトのコンストラクタ
        /// </summary>
        private MitenixLogicFactory()
        {
            // Do nothing.
        }

        /// <summary>
        /// ビジネス処理クラスのインスタンスを作成する
        /// </summary>
        /// <param name="classType">クラスタイプ</param>
        /// <param name="dbConnection">データベースコネクション情報</param>
        /// <returns></returns>
        public static IMitenixLogic GetInstance(Type classType, SOLDEVIA.Environment.IDBConnector dbConnection)
        {
            //ビジネス処理クラスアセンブリを読み込む
            Assembly asm;

            try
            {
                // A null classType makes this property access throw, and that case is traced with
                // the fixed no-class-type text.
                asm = classType.Assembly;
            }
            catch (Exception exp)
            {
                Hashtable traceInfo = new Hashtable();
                traceInfo.Add(STRING_CLASS_TYPE, STRING_NO_CLASS_TYPE);

                throw new MitenixLogicException(CommonConst.ERR_MSG_REQUISITE_PARA_NOT_EXIST
                    , null
                    , traceInfo
                    , "GetInstance"
                    , exp);
            }

            //アセンブリを取得できない場合
            if (asm == null)
            {
                Hashtable traceInfo = new Hashtable();
                traceInfo.Add(STRING_CLASS_TYPE, classType.ToString());

                throw new MitenixLogicException(CommonConst.ERR_MSG_REQUISITE_PARA_NOT_EXIST,
                    null,
                    traceInfo,
                    "GetInstance",
                    null);
            }

            //ビジネスロジッククラスのインスタンスを作成する
            IMitenixLogic ret;
            // CreateInstance needs a public parameterless constructor and returns null for an
            // unknown name; SetDbConnection then throws, and the general catch reports it. A type
            // that does not implement IMitenixLogic fails the cast the same way.
            try
            {
                //ビジネスロジッククラスを作成する
                ret = (IMitenixLogic)asm.CreateInstance(classType.FullName);

                //データベースコネクションを設定する
                ret.SetDbConnection(dbConnection);
            }
            catch (SOLDEVIA.QUANOBEXException.EnvironmentException exp)
            {
                // An EnvironmentException raised while setting the connection is wrapped with no
                // trace table, only the inner link.
                throw new MitenixLogicException(CommonConst.ERR_MSG_CREATE_INSTANCE_ERROR,
                    null,
                    null,
                    "GetInstance",
                    exp);
            }
            catch (ArgumentException exp)
            {
                // ArgumentException, MissingMethodException (no public parameterless constructor)
                // and any other exception all get the same fixed dbConnection trace entry,
                // whatever the real cause.
                Hashtable htbl = new Hashtable();
                htbl.Add(STRING_DB_CONNECTION, STRING_TEXT_NO_DB_CONNECTION);

                throw new MitenixLogicException(CommonConst.ERR_MSG_CREATE_INSTANCE_ERROR,
                    null,
                    htbl,
                    "GetInstance",
                    exp);
            }
            catch (MissingMethodException exp)
            {
                Hashtable htbl = new Hashtable();
                htbl.Add(STRING_DB_CONNECTION, STRING_TEXT_NO_DB_CONNECTION);

                throw new MitenixLogicException(CommonConst.ERR_MSG_CREATE_INSTANCE_ERROR,
                    null,
                    htbl,
                    "GetInstance",
                    exp);
            }
            catch (Exception exp)
            {
                Hashtable htbl = new Hashtable();
                htbl.Add(STRING_DB_CONNECTION, STRING_TEXT_NO_DB_CONNECTION);

                throw new MitenixLogicException(CommonConst.ERR_MSG_CREATE_INSTANCE_ERROR,
                    null,
                    htbl,
                    "GetInstance",
                    exp);
            }

            //処理戻し値
            return ret;
        }
    }

}
