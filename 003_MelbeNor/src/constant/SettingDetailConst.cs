using System;

namespace MelbeNor.constant
{
    /// <summary>
    /// 設定詳細で参照する6-A3パラメータ一覧（原データ）の行番号
    /// </summary>
    public class SettingDetailConst
    {
        // 売上高（売掛金の配分元）
        public static int AR_ADD_SALESNO = 4;
        // 売上高（固定資産の配分元）
        public static int FA_ADD_SALESNO = 5;
    }
}
