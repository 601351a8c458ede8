using SOLDEVIA.Environment;

namespace SOLDEVIA.MitenixLogic
{
    /// <summary>
    /// 業務ロジック群のインターフェース
    /// </summary>
    public interface IMitenixLogic
    {
        /// <summary>
        /// 業務ロジックで使われるデータベースコネクションをセットする
        /// </summary>
        void SetDbConnection(IDBConnector conn);

    }
}
