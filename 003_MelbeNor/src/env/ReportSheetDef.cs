namespace MelbeNor.env
{
    /// <summary>
    /// 見積書出力系Excel定義情報クラス。
    /// </summary>
    class ReportSheetDef
    {
    }
}
