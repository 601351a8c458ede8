using System.Collections.Generic;

namespace MelbeNor.beans {
    /// <summary>
    /// Converts finding codes into check-item groups; per the method docs, missing parents or
    /// children give null, not an empty list.
    /// </summary>
    public interface IfCodeConvertModel {

        /// <summary>
        /// 指摘コードからDBの検証対象種類的に変換したコードを生成します。
        /// </summary>
        /// <param name="srcCd">指摘コード</param>
        string GetDbtTypeBySrcCode(string srcCd);

        /// <summary>
        /// 指摘項目コードが自社コードとして有効か判定します。
        /// </summary>
        bool IsValidSrcCode(string cd);

        /// <summary>
        /// 検証対象項目情報を追加します。
        /// </summary>
        /// <param name="convertInfo">検証対象項目情報</param>
        void AddCode(FqCodeConvertInfo convertInfo);

        /// <summary>
        /// 指摘項目の親項目の項目コードを取得します。
        /// 親項目コードが無い場合は、nullを返します。
        /// </summary>
        /// <param name="chdCd">指摘項目コード</param>
        string GetParentCode(string chdCd);

        /// <summary>
        /// 指摘項目の子項目の項目コードを取得します。
        /// 子項目が無い場合は、nullを返します。
        /// </summary>
        /// <param name="parentCd">指摘項目コード</param>
        List<string> GetChildCodes(string parentCd);

        /// <summary>
        /// 指摘項目コードから、コード情報（指摘項目コード、会話回数、検証項目名、DBTコード）を取得します。
        /// </summary>
        FqCodeConvertInfo GetConvertInfo(string srcCd);

        /// <summary>
        /// 指摘項目コードから検証対象の項目コードを取得します。
        /// </summary>
        /// <param name="srcCode">指摘項目コード</param>
        string GetItemCode(string srcCode);

        /// <summary>
        /// 指摘項目コードから会話回数を取得します。
        /// </summary>
        /// <param name="srcCode">指摘項目コード</param>
        int GetRegSeq(string srcCode);

        /// <summary>
        /// 検証対象項目名一覧を取得します。
        /// </summary>
        List<string> GetGroupNameList();

        /// <summary>
        /// 検証項目名から、指摘項目コード一覧を取得します。
        /// </summary>
        List<string> GetGroupContents(string grpName);

    }
}
