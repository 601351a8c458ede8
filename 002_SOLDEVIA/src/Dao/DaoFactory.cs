/*
 * Creates a DAO by reflection from its Type and initializes it with the caller's connector.
 * Creation failures become DaoException with the type name in the trace. Initialize runs outside
 * the try, so its own exceptions reach the caller unwrapped.
 */
using System;
using SOLDEVIA.Environment;
using System.Reflection;
using SOLDEVIA.QUANOBEXException;
using SOLDEVIA.Common;
using System.Collections;

namespace SOLDEVIA.Dao
{
    public class DaoFactory
    {
        private const String STRING_CLASS_TYPE = "classType";

        /// <summary>
        /// デフォルトのコンストラクタ
        /// </summary>
        private DaoFactory()
        {
        }

        /// <summary>
        /// DaoFactoryクラスを作る
        /// </summary>
        /// <param name="classType">IDAOインスタンスタイプ</param>
        /// <param name="conn">DBコネクション</param>
        /// <returns></returns>
        public static IDao GetInstance(Type classType, IDBConnector conn)
        {

            //DAOクラスのアセンブリが取得する
            Assembly asm = classType.Assembly;
            
            if (asm == null)
            {
                Hashtable htbl = new Hashtable();
                htbl.Add(STRING_CLASS_TYPE, classType.ToString());

                throw new DaoException(CommonConst.ERR_MSG_REQUISITE_PARA_NOT_EXIST,
                    null, 
                    htbl, 
                    "GetInstance", 
                    null);
            }

            //DAOのインスタンスを作成する
            IDao dao;
            try
            {
                // Needs a public parameterless constructor, and a type that does not implement
                // IDao fails the cast and is wrapped below.
                dao = (IDao)asm.CreateInstance(classType.FullName);
            }
            catch (System.Exception exp)
            {
                Hashtable htbl = new Hashtable();
                htbl.Add(STRING_CLASS_TYPE, classType.ToString());

                throw new DaoException(CommonConst.ERR_MSG_CREATE_INSTANCE_ERROR,
                    null,
                    htbl,
                    "GetInstance",
                    exp);
            }

            //DAOを初期化する
            dao.Initialize(conn);

            //DAOを返す
            return dao;
        }
    }
}
