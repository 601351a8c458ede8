/*
 * Abstract base for service-layer classes. It holds the connector from SetDbConnection and passes
 * it to each business-logic object or DAO it creates, so they share one connection. Business-logic
 * failures are rethrown as is, and DAO failures are translated into MitenixLogicException.
 */
using System;
using SOLDEVIA.QUANOBEXException;
using SOLDEVIA.Dao;
using SOLDEVIA.Environment;

namespace SOLDEVIA.MitenixLogic.Service
{
    /// <summary>
    /// Serviceレイヤー
    /// </summary>
    public abstract class BaseBusinessService : IMitenixLogic
    {
        //
        //
        //メンバ
        //
        //
        protected IDBConnector _conn;

        /// <summary>
        /// ビジネスロジッククラスのインスタンスを作成する
        /// </summary>
        /// <param name="classType"></param>
        /// <returns></returns>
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
                // Rethrows the factory's exception object itself, so callers receive
                // MitenixLogicException rather than the AppLogicException that BaseBusinessLogic
                // produces.
                throw exp;
            }
        }

        /// <summary>
        /// Daoを作成する
        /// </summary>
        /// <param name="classType">Daoのクラスタイプ</param>
        /// <returns>インスタンスを作成したDao</returns>
        protected IDao CreateDaoInstance(Type classType)
        {
            try
            {
                return DaoFactory.GetInstance(classType, this._conn);
            }
            catch (DaoException exp)
            {
                // Keeps the DAO error's message id, parameters and trace; exceptions other than
                // DaoException pass through unchanged.
                throw new MitenixLogicException(exp.MessageId,
                    exp.MessageParams,
                    exp.TraceInfo,
                    "CreateDaoInstance",
                    exp);
            }
        }

        /// <summary>
        /// DBコネクションを設定
        /// </summary>
        /// <param name="conn"></param>
        public void SetDbConnection(IDBConnector conn)
        {
            this._conn = conn;
        }

    }
}
