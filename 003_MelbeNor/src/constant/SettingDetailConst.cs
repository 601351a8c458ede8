using System;

namespace MelbeNor.constant
{
    /// <summary>
    /// 設定詳細で参照する6-A3パラメータ一覧（原データ）の行番号
    /// </summary>
    public class SettingDetailConst
    {
        // 有形固定資産（非事業）
        public static int AR_ADD_SALESNO = 88;
        // 無形固定資産（非事業）
        public static int FA_ADD_SALESNO = 89;
    }
}
