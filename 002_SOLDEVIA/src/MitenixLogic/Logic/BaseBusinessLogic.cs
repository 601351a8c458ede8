/*
 * Base for business-logic classes. It holds the connector from SetDbConnection and passes it to
 * every DAO or nested business-logic object it creates, so all of them share one connection and
 * transaction. Factory failures are rethrown as the exception type of the next layer up.
 */
using System;
using SOLDEVIA.Environment;
using SOLDEVIA.QUANOBEXException;
using SOLDEVIA.Dao;
using System.Collections;

namespace SOLDEVIA.MitenixLogic.Logic
{
    public class BaseBusinessLogic : IMitenixLogic
    {
        private const String STRING_CLASS_TYPE = "classType";

        //
        //
        //メンバ
        //
        //
        protected IDBConnector _conn;

        /// <summary>
        /// Daoを作成する
        /// </summary>
        /// <param name="classType">Daoのクラスタイプ</param>
        /// <returns>インスタンスを作成したDao</returns>
        protected IDao CreateDaoInstance(Type classType)
        {
            try
            {
                // Only DaoException is translated, keeping message id, parameters and trace; other
                // exceptions propagate unchanged.
                return DaoFactory.GetInstance(classType, this._conn);
            }
            catch (DaoException exp)
            {
                throw new MitenixLogicException(exp.MessageId,
                    exp.MessageParams,
                    exp.TraceInfo,
                    "CreateDaoInstance",
                    exp);
            }
        }

        /// <summary>
        /// ビジネスロジッククラスのインスタンスを作成する
        /// </summary>
        /// <param name="classType">ビジネスロジッククラスのタイプ</param>
        /// <returns>ビジネスロジッククラスのインスタンス</returns>
        protected IMitenixLogic CreateMitenixInstance(Type classType)
        {
            try
            {
                //
                //
                //インスタンスを作成する
                //
                //
                return MitenixLogicFactory.GetInstance(classType, this._conn);

            }
            catch (MitenixLogicException exp)
            {
                // Reuses the inner trace table when present, so the added classType entry also
                // appears in the inner exception's TraceInfo.
                Hashtable traceInfo = new Hashtable();
                if (exp.TraceInfo != null)
                {
                    traceInfo = exp.TraceInfo;
                }
                traceInfo.Add(STRING_CLASS_TYPE, classType);

                // Thrown as AppLogicException, whereas BaseBusinessService rethrows the factory's
                // MitenixLogicException as it is.
                throw new AppLogicException(exp.MessageId,
                    exp.MessageParams,
                    traceInfo,
                    "CreateMitenixInstance",
                    exp);
            }
        }

        /// <summary>
        /// データベースコネクションをセットする
        /// </summary>
        /// <param name="conn"></param>
        public void SetDbConnection(IDBConnector conn)
        {
            this._conn = conn;
        }

    }

}
