using System.Data.Common;

namespace SOLDEVIA.Environment
{
    /// <summary>
    /// コネクタのインターフェースです。
    /// 具象クラスであるOleConnector以外のConnectorとしては
    /// 本インターフェースを継承させ、本インターフェースに定義されている
    /// メソッドを用いる想定です。
    /// </summary>
    public interface IDBConnector
    {

        /// <summary>
        /// トランザクションを開始
        /// autocommit = falseのtransactionが発行される
        /// </summary>
        void BeginTranscation();

        /// <summary>
        /// コネクションを閉じる
        /// </summary>
        void Close();

        /// <summary>
        /// 登録更新などの処理をコミットしてトランザクションを終了する
        /// </summary>
        void CommitTransaction();

        /// <summary>
        /// 登録更新などの処理を元に戻し、トランザクションを終了する
        /// </summary>
        void RollBackTransaction();

		/// <summary>
		/// Exposes the underlying connection and transaction. The transaction is for the commands
		/// that run while a transaction begun by BeginTranscation is open.
		/// </summary>
		DbConnection GetConnection();

        DbTransaction GetTransaction();

    }
}
