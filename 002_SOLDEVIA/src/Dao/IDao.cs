using SOLDEVIA.Environment;

namespace SOLDEVIA.Dao
{
    /// <summary>
    /// DAOのabstract
    /// DAOに実装する必要のあるメソッドを定義しています。
    /// </summary>
    public interface IDao
    {
        /// <summary>
        /// コネクションを初期化し、生成されたコネクションを
        /// フィールド変数へセットする
        /// </summary>
		void Initialize(IDBConnector conn);
    }
}
