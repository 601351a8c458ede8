using System;
using System.Collections.Generic;

namespace MelbeNor.env
{
    /// <summary>
    /// 管理を行う出力レポートのグループ定義
    /// </summary>
    class ReportGroupDef
    {
        /// <summary>
        /// レポートグループ
        /// </summary>
        private String _gropuName = "";
        /// <summary>
        /// レポートの定義（キー＞レポート番号）
        /// </summary>
        private Dictionary<String, ReportSheetDef> _sheetsDef = new Dictionary<string, ReportSheetDef>();

        /// <summary>
        /// APLID
        /// </summary>
        private String _aplId = "";

    }
}
