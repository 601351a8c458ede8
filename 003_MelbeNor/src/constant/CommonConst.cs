/*
 * Holds user-facing message texts, file and folder names and report sheet lists, plus lookup
 * methods that choose between two sets of sheet names and templates. The public field REPORT_TYPE
 * acts as the mode switch: every method compares it, directly or through isStdReport, with the
 * private value "STD" and takes the STD branch only on an exact match. Any other value selects the
 * alternate names, or passes sheet IDs through unchanged. All fields are static and not readonly,
 * so a change to REPORT_TYPE, or to any dictionary a getter returns, is seen by every later caller
 * in the process. Many message texts carry placeholders such as {%0} and {%1}, which the strings
 * themselves leave unfilled.
 */
using System;
using System.Collections.Generic;

namespace MelbeNor.constant
{
    /// <summary>
    /// Being static, the class has no instances; plain values are read by field name, and
    /// mode-dependent ones through the methods in the final region.
    /// </summary>
    public static class CommonConst
    {
        // システム全体デフォルトのシュミレーション名称
        public static String DFT_SIM_NAME = "デフォルト値";
        // システム全体デフォルトのシュミレーションコメント
        public static String DFT_SIM_CMT = "デフォルト設定のシミュレーション結果";

        // エラーメッセージヘッダ部
        public static String MSG_TITLE_ERR = "エラー";
        // 警告メッセージヘッダ部
        public static String MSG_TITLE_WAN = "警告";
        // 情報メッセージヘッダ部
        public static String MSG_TITLE_INF = "情報";

        // エラーメッセージ001
        public static String ERR_001 = "決算期の開始、終了年月を全て入力してください。";
        // エラーメッセージ002
        public static String ERR_002 = "年月を入力してください（例：2012/03）。";
        // エラーメッセージ003
        public static String ERR_003 = "実効税率を全て入力してください。";
        // エラーメッセージ004
        public static String ERR_004 = "実効税率を数字で入力してください。";
        // エラーメッセージ005
        public static String ERR_005 = "指定した決算期の財務データがありません。\n財務データのある決算期を指定してください。";
        // エラーメッセージ006
        public static String ERR_006 = "プロジェクト名は未入力です。\n一覧に重複しないプロジェクト名を入力してください。";
        // エラーメッセージ007
        public static String ERR_007 = "プロジェクト名は既に存在しています。\n重複しない名称を指定してください。";
        // エラーメッセージ008
        public static String ERR_008 = "プロジェクトの帳票出力フォルダ作成は失敗しました。\n開発元へ問い合わせしてください。";
        // エラーメッセージ009
        public static String ERR_009 = "開くプロジェクトを選択してください。";
        // エラーメッセージ010
        public static String ERR_010 = "変更先プロジェクト名が未入力です。\nプロジェクト情報の変更はできません。";

        // エラーメッセージ011
        public static String ERR_011 = "プロジェクト名称({%0})は既に存在しています。\n重複しない名称を指定してください。";

        // エラーメッセージ012
        public static String ERR_012 = "参照番号を数値で入力してください。";
        // エラーメッセージ013
        public static String ERR_013 = "金額に数値を入力してください。";
        // エラーメッセージ014
        public static String ERR_014 = "実績データの保存ができません。開発元へ連絡してください。";
        // エラーメッセージ015
        public static String ERR_015 = "指定された決算期間に対応する財務データがないため、\n帳票は出力できません。";
        // エラーメッセージ016
        public static String ERR_016 = "2期分以上の財務データが存在する決算期年月範囲を指定してください。";
        // エラーメッセージ017
        public static String ERR_017 = "振替対象の金額残高が不足です。\n振替金額をより小さい値で指定してください。";
        // エラーメッセージ018
        public static String ERR_018 = "削除対象行を選択してください。";

        // エラーメッセージ019
        public static String ERR_019 = "マスタデータのExcelファイルを指定してください。";
        // エラーメッセージ020
        public static String ERR_020 = "マスタデータの{%0}シートの{%1}行目更新にエラーが発生しました。\n" +
                                        "更新データの内容を確認してから、再度更新してください。";
        // エラーメッセージ021
        public static String ERR_021 = "同じ科目の使用はできません。";

        // エラーメッセージ022
        public static String ERR_022 = "一括コピーは実装されていません。単項目設定を使ってください。";

        // エラーメッセージ023
        public static String ERR_023 = "同じ仕訳パターンの入力はできません。";

        // エラーメッセージ024
        public static String ERR_024 = "選択されたセルに勘定科目が設定できません。\n2列目のセルを選択してください。";

        // エラーメッセージ025
        public static String ERR_025 = "タイトル行に勘定科目は設定できません。\nタイトル行以降の行を選択してください。";

        // エラーメッセージ026
        public static String ERR_026 = "指定されたセルにデータが既に設定されています。勘定科目を入れ替えますか？";
        // エラーメッセージ027
        public static String ERR_027 = "新規行に振替先が指定できません。";
        // エラーメッセージ028
        public static String ERR_028 =
             "財務データ入力用ファイルの作成が失敗しました。\nファイル保存先のアクセス権限についてシステム管理者に確認してください。\n{%0}";
        // エラーメッセージ029
        public static String ERR_029 =
             "計算書は出力されていません。\n計算書を出力してから表示してください。";
        // エラーメッセージ030
        public static String ERR_030 = "お使いのライセンスは有効期限が切れています。\n有効なライセンスを取得し、インポートしてください。";
        // エラーメッセージ031
        public static String ERR_031 = "指定されたライセンスファイルは無効なファイルです。\n有効なライセンスファイルを指定してください。";
        // エラーメッセージ032
        public static String ERR_032 =
             "帳票Excelファイルは開かれています。\n帳票ファイルを閉じてから生成処理を再度実行してください。";
        // エラーメッセージ033
        public static String ERR_033 =
             "ComboBox {%0}のアクションは未定義です。\n開発元と連絡してください。";
        // エラーメッセージ034
        public static String ERR_034 = "入力データのExcelファイルは閉じられましたため、データの保存は完了できません。\n画面の保存ボタンを押す前にExcelファイルを閉じないようにしてください。";
        // エラーメッセージ035
        public static String ERR_035 =
             "表示したいシミュレーション結果を選択してください。";
        // エラーメッセージ036
        public static String ERR_036 =
             "削除したいシミュレーション結果を選択してください。";
        // エラーメッセージ037
        public static String ERR_037 =
             "簡易シミュレーション計算書の保存名称を入力してください。";
        // エラーメッセージ038
        public static String ERR_038 =
             "入力した簡易シミュレーション計算書の保存名称は既に存在しています。\n重複しない名称を入力してください。";

        // エラーメッセージ039
        public static String ERR_039 = "シミュレーション計算書名称はシステムに予約されているため保存できません。他の名称を指定してください。";

        // エラーメッセージ040
        public static String ERR_040 = "シミュレーション計算書名称を入力してください。";

        // エラーメッセージ041
        public static String ERR_041 = "入力したシミュレーション計算書名称は現在表示中の計算書と同名のため別名保存ができません。\n" +
                                        "他の名称を指定するか、保存ボタンで保存してください。";
       
        // エラーメッセージ042
        public static String ERR_042 =
             "CSVファイル（{%0}は財務データファイルではありません。\n取込み元フォルダから削除してください。";

        // エラーメッセージ043
        public static String ERR_043 =
             "取込み対象({%0})に対応する単体、連結データは未取込です。\n単体或いは連結データを取込んでから財務データの取込を実行してください。";

        // エラーメッセージ044
        public static String ERR_044 =
             "財務データのCSVファイルが存在しません。取込元フォルダの内容を確認してください。";

        // エラーメッセージ045
        public static String ERR_045 = "入力データの{%0}行{%1}列目に数字を入力してください。";
        // エラーメッセージ046
        public static String ERR_046 = "簡易シミュレーション名称と説明の変更がありません。保存できません。";
        // エラーメッセージ047
        public static String ERR_047 = "デフォルトシミュレーション結果の名称は変更しては行けません。他のシミュレーション結果を選択してください。";
        // エラーメッセージ048
        public static String ERR_048 = "ドキュメントの共有保存フォルダ{%0}はアクセスできません。\n共有フォルダにログインしてからプログラムを再実行してください。";

        // エラーメッセージ800
        public static String ERR_800 =
             "予想外のエラーが発生しました。\n開発元へ問合せしてください。\nエラー内容：\n{%0}";
        // エラーメッセージ999
        public static String ERR_999 = "処理中に下記のエラーが発生しました。\nデータを修正してから再実行してください。\n\n{%0}";

        // 情報メッセージ001
        public static String INF_001 = "プロジェクトは作成されました。";
        // 情報メッセージ002
        public static String INF_002 = "選択したプロジェクトのデータを全て削除してよいでしょうか？";
        // 情報メッセージ003
        public static String INF_003 = "プロジェクトは削除されました。";
        // 情報メッセージ004
        public static String INF_004 = "プロジェクトは変更されました。";
        // 情報メッセージ005
        public static String INF_005 = "データの変更は保存されません。よろしいでしょうか？";
        // 情報メッセージ006
        public static String INF_006 = "前回入力した勘定科目を表示しますか？";
        // 情報メッセージ007
        public static String INF_007 = "決算書は作成されました。";
        // 情報メッセージ008
        public static String INF_008 = "組替計算書は作成されました。";
        // 情報メッセージ009
        public static String INF_009 = "変動固定分析書は作成されました。";
        // 情報メッセージ010
        public static String INF_010 = "純資産分析計算書は作成されました。";
        // 情報メッセージ011
        public static String INF_011 = "正常収益力分析書は作成されました。";
        // 情報メッセージ012
        public static String INF_012 = "運転資本分析書は作成されました。";
        // 情報メッセージ013
        public static String INF_013 = "簡易シミュレーション計算書作成されました。";
        // 情報メッセージ014
        public static String INF_014 = "会計の質評価分析書は作成されました。";
        // 情報メッセージ015
        public static String INF_015 = "選択された行のデータを削除します。よろしいでしょうか？";
        // 情報メッセージ016
        public static String INF_016 = "選択されたマスタデータは更新されました。";
        // 情報メッセージ017
        public static String INF_017 = "入力したデータを保存しますか？";
        // 情報メッセージ018
        public static String INF_018 = "入力データは保存されました。";
        // 情報メッセージ019
        public static String INF_019 = "ライセンスファイルがインポートされました。\n弊社の財務予測ツールLaplaceのご利用ありがとうございます。\n「次へ」ボタンをクリックして処理を進めてください。";
        // 情報メッセージ020
        public static String INF_020 = "勘定科目コードが未入力或いはフォーマットに間違いがある行はあります。データは赤背景色表示になり、保存されません。\n" +
                                       "開かれているExcel画面を確認してください。\n" +
                                       "データ保存終了後、「実績入力/編集」ボタンをクリックして修正してください。";
        // 情報メッセージ021
        public static String INF_021 = "お使いのライセンスは有効期限が切れています。\n有効なライセンスを取得し、インポートしてください。";
        // 情報メッセージ022
        public static String INF_022 = "決算データの取込は正常終了しました。。";
        // 情報メッセージ023
        public static String INF_023 = "実績データのExcelファイルが閉じられているため、データの保存はできません。\n" +
                                       "実績データ入力/編集ボタンをクリックして再度データを編集してください。";
       
        // 情報メッセージ024
        public static String INF_024 = "コピーしたい組換データを選択してください。";
       
        // 情報メッセージ025
        public static String INF_025 = "コピーしたい修正データを選択してください。";
       
        // 情報メッセージ026
        public static String INF_026 = "コピーしたい調整データを選択してください。";
      
        // 情報メッセージ027
        public static String INF_027 = "簡易シミュレーション計算書作成されました。計算結果を保存しますか？";
     
        // 情報メッセージ028
        public static String INF_028 = "簡易シミュレーション計算書は保存されました。";
     
        // 情報メッセージ029
        public static String INF_029 = "シミュレーションの結果は保存されました。";
     
        // 情報メッセージ030
        public static String INF_030 = "入力した簡易シミュレーション計算書の保存名称は既に存在しています。\n" +
                                        "上書きをして良いでしょうか？";

        // 情報メッセージ031
        public static String INF_031 = "簡易シミュレーション計算書は「{%0}」の名称で保存されました。";

        // 情報メッセージ032
        public static String INF_032 = "ファイル「{%0}」の内容はプロジェクト「{%1}」に取込まれました。";

        // 情報メッセージ033
        public static String INF_033 = "プロジェクト「{%0}」に配当データと同じ期の決算データが存在しないため、{%1}の決算データが取込めません。先に決算データを取込んでください。";

        // 情報メッセージ034
        public static String INF_034 = "実績が変更された。モンテカロルシミュレーションのデフォルトパラメータを更新しますか？";

        // 情報メッセージ035
        public static String INF_035 = "「A5.会計の質評価」、「A4-1.正常収益力分析」、「A4-2.純資産・運転資本分析」を実行してモンテカロルシミュレーションのデフォルトパラメータを更新してください。";

        // 情報メッセージ036
        public static String INF_036 = "プロジェクト「{%0}」はユーザ{%1}が編集中です。{%2}処理は実行できません。";

        // 情報メッセージ037
        public static String INF_037 = "プロジェクト「{%0}」はユーザ{%1}が編集中です。{%2}処理は継続しますか？";

        // ワークブック内シート
        public static String SHEET_NAME_ACCOUNT_ITEM_INPUT = "勘定科目入力シート";

        // 入力データ用Excelファイル
        public static string FOLE_NAME_INPUT = "Input_Data.xlsx";

        // STD用のフォルダ
        public static String FOLDER_STD = "STD";

        // DEV用のフォルダ
        public static String FOLDER_DEV = "DEV";

        /// <summary>
        /// STD/DEV切り替え対応
        /// 定数 ここから
        /// </summary>
        // 現在の動作モード（テンプレート、帳票対応ファイル名）
        public static String REPORT_TYPE = "STD";

        /// <summary>
        /// Kept private and separate from FOLDER_STD even though both hold "STD"; only this field
        /// decides the mode, so changing FOLDER_STD has no effect on which names the getters
        /// return.
        /// </summary>
        private static String REPORT_TYPE_STD = "STD";
        // 決算書1-1晒PL
        private static String SHEET_NAME_A1_1_STD = "1-1 PL";
        /// <summary>
        /// Returned by getSheetNameA1_1 whenever REPORT_TYPE is not "STD"; it also appears as a key
        /// of SHEETS_A1_REV, so renaming it means changing both places.
        /// </summary>
        private static String SHEET_NAME_A1_1_REV = "A1-1";

        // 決算書の1-2BS
        private static String SHEET_NAME_A1_2_STD = "1-2 BS";
        /// <summary>
        /// Paired with SHEET_NAME_A1_2_STD by getSheetNameA1_2; both values recur as keys in the A1
        /// sheet lists below.
        /// </summary>
        private static String SHEET_NAME_A1_2_REV = "A1-2";
        // 決算書の1-4CR
        private static String SHEET_NAME_A1_4_STD = "1-4 CR";
        /// <summary>
        /// STD numbering skips 1-3 while the REV numbering is consecutive, so the STD sheet 1-4 CR
        /// pairs with A1-3, and on the next pair 1-5 SGA pairs with A1-4.
        /// </summary>
        private static String SHEET_NAME_A1_4_REV = "A1-3";
        // 決算書の1-4SGA
        private static String SHEET_NAME_A1_5_STD = "1-5 SGA";
        /// <summary>
        /// Last of the four A1 pairs; getSheetNameA1_5 returns it outside STD mode, and
        /// SHEETS_A1_REV lists it as its fourth key.
        /// </summary>
        private static String SHEET_NAME_A1_5_REV = "A1-4";

        // 固変分析のテンプレートファイル名
        private static String TEMPLATE_FILE_STD = "MelbeNor_Template.xlsx";

        /// <summary>
        /// Returned by getTemplateFileName outside STD mode; it uses the macro-enabled .xlsm
        /// extension, while the STD template is a plain .xlsx file.
        /// </summary>
        private static String TREMPATE_FILE_REV = "MelbeNor_Template_Revive.xlsm";

        // A1さだけのシートのインデックス一覧
        private static Dictionary<String, bool> SHEETS_A1_STD = new Dictionary<String, bool> 
        {
            {"1-1 PL",true},
            {"1-2 BS",true},
            {"1-4 CR",true},
            {"1-5 SGA",true}
            
        };
        // A1さだけのシートのインデックス一覧
        private static Dictionary<String, bool> SHEETS_A1_REV = new Dictionary<String, bool> 
        {
            {"A1-1",true},
            {"A1-2",true},
            {"A1-3",true},
            {"A1-4",true}
        };

        // 決算書の帳票ファイル名
        public static String REPORT_FILE_A1 = "決算書(A1).xlsx";

        // 組替計算書の帳票ファイル名
        public static String REPORT_FILE_A2 = "組替計算書(A2).xlsx";

        /// <summary>
        /// Keys are the STD display names that getA2SheetName produces for the IDs A2-1 to A2-5,
        /// and every entry is flagged true.
        /// </summary>
        private static Dictionary<String, bool> SHEETS_A2_STD = new Dictionary<String, bool> 
        {
            {"2-1 組替PL",true},
            {"2-2 組替BS",true},
            {"2-3 組替CF",true},
            {"2-4 直接法的CF",true},
            {"2-5 組替FSサマリ",true}
        };

        /// <summary>
        /// Returned by getSheetsA2 outside STD mode; its third ID is "A2-3-1", which getA2SheetName
        /// passes through unchanged in that mode, while the STD mapping recognises only "A2-3".
        /// </summary>
        private static Dictionary<String, bool> SHEETS_A2_DEV = new Dictionary<String, bool> 
        {
            {"A2-1",true},
            {"A2-2",true},
            {"A2-3-1",true},
            {"A2-4",true},
            {"A2-5",true}
        };

        // 変動固計算書の帳票ファイル名
        public static String REPORT_FILE_A3_1 = "変動固定分析計算書(A3).xlsx";

        // シートの表示リストインデックス
        public static Dictionary<String, bool> SHEETS_A3_1 = new Dictionary<String, bool> 
        {
            {"3-1 変動固定分析",true},
            {"2-1 組替PL",false}
        };

        /// <summary>
        /// The A3 file names and both A3 sheet lists have no mode-specific variant and no getter,
        /// so the same values apply whatever REPORT_TYPE holds.
        /// </summary>
        public static String REPORT_FILE_A3_2 = "純資産分析計算書(A3).xlsx";
        /// <summary>
        /// Both entries are flagged true, whereas SHEETS_A3_1 pairs one true entry with a false
        /// one.
        /// </summary>
        public static Dictionary<String, bool> SHEETS_A3_2 = new Dictionary<String, bool> 
        {
            {"3-2.1 純資産分析（サマリ）",true},
            {"3-2.2 純資産分析結果",true}
        };

        // 正常利益力の帳票ファイル名
        public static String REPORT_FILE_A4_1 = "正常収益力分析書(A4).xlsx";
        // 正常収益力分析の帳票採用シートリスト
        private static Dictionary<String, bool> SHEETS_A4_1_STD = new Dictionary<String, bool> 
        {
            {"2-1 組替PL",false},
            {"4-1.2 正常収益力分析",false},
            {"4-1.1 正常収益力分析(サマリ）", true},
            {"4-1.3 正常収益力分析（比較）", true},
            {"4-1.4 正常収益力分析（グラフ）", true}
        };
        // 正常収益力分析の帳票採用シートリスト
        private static Dictionary<String, bool> SHEETS_A4_1_DEV = new Dictionary<String, bool> 
        {
            {"A4-1-2",true},
            {"A4-1-1",true},
            {"A4-1-3",true},
            {"A2-1", false}
        };
        // 運転資本分析の帳票ファイル名
        public static String REPORT_FILE_A4_2 = "純資産・運転資本分析(A4).xlsx";

        /// <summary>
        /// The STD list for this report holds one sheet, while the list that follows holds six IDs,
        /// three of them flagged false.
        /// </summary>
        private static Dictionary<String, bool> SHEETS_A4_2_STD = new Dictionary<String, bool> 
        {
            {"4-2 運転資本分析",true}
        };
        /// <summary>
        /// Mixes A2 and A4-1 IDs flagged false with the A4-2 and A4-3 IDs flagged true;
        /// getSheetsA4_2 returns this same instance, so any edit made by a caller persists.
        /// </summary>
        private static Dictionary<String, bool> SHEETS_A4_2_DEV = new Dictionary<String, bool> 
        {
            {"A4-2-1",true},
            {"A4-2-2",true},
            {"A4-3",true},
            {"A2-2", false},
            {"A2-1", false},
            {"A4-1-2", false}
        };

        // 会計の質分析の帳票ファイル名
        public static String REPORT_FILE_A5 = "会計の質分析書(A5).xlsx";

        // 会計の質分析帳票採用シートリスト
        private static Dictionary<String, bool> SHEETS_A5_STD = new Dictionary<string, bool>
        {
            {"5-1 分析指標（財務比率）",true},
            {"5-2 分析指標 （利益の質)",true},
            {"2-1 組替PL", false},
            {"2-2 組替BS", false},
            {"2-3 組替CF", false},
            {"2-5 組替FSサマリ", false},
            {"組替PL（output） (修正後反映)", false},
            {"3-1 変動固定分析", false},
            {"3-2.1 純資産分析（サマリ）", false},
            {"3-2.2 純資産分析結果", false},
            {"4-1.2 正常収益力分析", false},
            {"4-1.1 正常収益力分析(サマリ）", false},
            {"4-1.3 正常収益力分析（比較）", false},
            {"4-2 運転資本分析", false}
        };
        // 会計の質分析帳票採用シートリスト
        private static Dictionary<String, bool> SHEETS_A5_DEV = new Dictionary<string, bool>
        {
            {"A2-1", false},
            {"A2-2", false},
            {"A2-3-1", false},
            {"A2-4", false},
            {"A2-5", false},
            {"A5-1", false},
            {"A5-1-1", true},
            {"A6-1", false},
            {"A6-2", false},
            {"A6-3", false},
            {"A6-4", false},
            {"A6-5-1", false},
            {"A6-5-2-1", false},
            {"A6-5-2-2", false},
            {"A6-5-2-3", false},
            {"A6-5-2-4", false},
            {"A6-5-3-1", false},
            {"A6-5-3-2", false},
            {"A6-5-3-3", false},
            {"A6-5-3-4", false},
            {"A4-1-2", false},
            {"A4-2-2", false},
            {"A4-1-3", false}
        };

        /// <summary>
        /// A5のシート名リネームリスト
        /// </summary>
        private static Dictionary<String, String> SHEET_A5_NAME_DIC_STD = new Dictionary<String, String>
        {
            {"A2-1", "2-1 組替PL"},
            {"A2-2", "2-2 組替BS"},
            {"A2-3", "2-3 組替CF"},
            {"A3-1", "3-1 変動固定分析"},
            {"A3-2-1", "3-2.1 純資産分析（サマリ）"},
            {"A3-2-2", "3-2.2 純資産分析結果"},
            {"A4-1-2", "4-1.2 正常収益力分析"},
            {"A4-1-1", "4-1.1 正常収益力分析(サマリ）"},
            {"A4-1-3", "4-1.3 正常収益力分析（比較）"},
            {"A4-2", "4-2 運転資本分析"},
            {"A5-1", "5-1 分析指標（財務比率）"},
            {"A5-2", "5-2 分析指標 （利益の質)"}
        };

       
        /// 定数 ここまで

        // 簡易シミュレーション計算書の帳票ファイル名
        public static String REPORT_FILE_A6 = "簡易シミュレーション計算書(A6).xlsx";

        // 簡易シミュレーション計算書の採用シートリスト
        public static Dictionary<String, bool> SHEETS_A6_STD = new Dictionary<String, bool>
        {
            {"2-1 組替PL", false},
            {"2-2 組替BS", false},
            {"3-2.1 純資産分析（サマリ）", false},
            {"3-2.2 純資産分析結果", false},
            {"4-1.2 正常収益力分析", false},
            {"4-2 運転資本分析", false},
            {"4-1.3 正常収益力分析（比較）", false},
            {"6-A2 パラメータ一覧", false},
            {"6-A3 パラメータ一覧 (原データ)", false},
            {"6-A1 シミュレーション1期目", false },
            {"6-A3 パラメータ一覧 (原データ).bak", false},
            {"6-5 個別計画input", true},
            {"6-1 予測BS", true},
            {"6-2 予測PL", true},
            {"6-4 予測FSサマリ", true},
            {"7-1 価値評価", true},
            {"7-2 評価関連パラメータinput", true},
            {"A6-7.継続価値設定(Input)", true},
            {"A6-D.1割引率・インプライド成長率(Input)", true},
            {"A6-.D.2類似会社倍率(Input)", false},
            {"A-6-D.3類似会社財務数値(Input)", false},
            {"6-3 予測CF", true},
            {"8-1 分析指標（財務比率） ", true},
            {"8-2 分析指標 (利益の質)", true},
            {"PlCbList", false},
            {"BsCbList", false}
        };
         // 簡易シミュレーション計算書の採用シートリスト
        public static Dictionary<String, bool> SHEETS_A6_DEV = new Dictionary<String, bool>
        {
            {"A2-1", false},
            {"A2-2", false},
            {"A4-1-2", false},
            {"A4-1-3", false},
            {"A4-2-1", false},
            {"A4-2-2", false},
            {"A4-3", false},
            {"A6-1", true},
            {"A6-1(m)", true},
            {"A6-2(m)", true},
            {"A6-3(m)", true},
            {"A6-2", true},
            {"A6-3", true},
            {"A6-4", true},
            {"A6-5-1", true},
            {"A6-5-2-1", true},
            {"A6-5-2-2", true},
            {"A6-5-2-3", true},
            {"A6-5-2-4", true},
            {"A6-5-3-1", true},
            {"A6-5-3-2", true},
            {"A6-5-3-3", true},
            {"A6-5-3-4", true},
            {"A6-6-1", true},
            {"A6-6-2", true},
            {"A6-6-3", true},
            {"A6-6-4", true},
            {"A6-7", true},
            {"再生a", true},
            {"再生b", true},
            {"再生c", true},
            {"再生d", true},
            {"再生e", true},
            {"再生f", true},
            {"再生g", true},
            {"再生h", true},
            {"再生i", true},
            {"再生j", true},
            {"A6-5-3-1.bak", false},
            {"A6-5-3-2.bak", false},
            {"A6-5-3-3.bak", false},
            {"A6-5-3-4.bak", false}
        };

        /// <summary>
        /// A6BSのシート名リネームリスト
        /// </summary>
        private static Dictionary<String, String> SHEET_A6_NAME_DIC_STD = new Dictionary<string, String>
        {
            {"A2-1", "2-1 組替PL"},
            {"A3-2-2", "3-2.2 純資産分析結果"},
            {"A4-1-2", "4-1.2 正常収益力分析"},
            {"A4-2-1", "4-2 運転資本分析"},
            {"A4-1-3", "4-1.3 正常収益力分析（比較）"}
        };

        /// <summary>
        /// 帳票シート動作モード
        /// </summary>
        public enum REG_MODE
        {
            /// <summary>
            /// The members take the implicit int values 0, 1 and 2 in declaration order, so
            /// reordering or inserting a member changes those numbers.
            /// </summary>
            INSERT,
            UPDATE,
            REGISTER
        }

        #region 基本諸表ツールの帳票採用シートリストを返却するメソッド
        // STDモードの帳票かどうかを返却する
        public static Boolean isStdReport()
        {
            // String.Equals is ordinal and case-sensitive: "STD" gives true, while "std", "DEV" or
            // any other text gives false; a null REPORT_TYPE would throw, since Equals is called
            // on it.
            Boolean similaterRetVal = true;
            // 企業価値評価と管理会計ツールの時
            if (!REPORT_TYPE.Equals(REPORT_TYPE_STD))
            {
                similaterRetVal = false;
            }
            return similaterRetVal;
        }
        // 決算書1-1PLのシート名称を返却する
        public static String getSheetNameA1_1()
        {
            // Starts from the STD name and replaces it only when REPORT_TYPE differs from "STD";
            // the other A1 getters and getTemplateFileName follow the same pattern with their own
            // pairs.
            String similaterRetVal = SHEET_NAME_A1_1_STD;
            // 企業価値評価と管理会計ツールの時
            if (!REPORT_TYPE.Equals(REPORT_TYPE_STD))
            {
                similaterRetVal = SHEET_NAME_A1_1_REV;
            }
            return similaterRetVal;
        }
        // 決算書1-2BSのシート名称を返却する
        public static String getSheetNameA1_2()
        {
            String similaterRetVal = SHEET_NAME_A1_2_STD;
            // 企業価値評価と管理会計ツールの時
            if (!REPORT_TYPE.Equals(REPORT_TYPE_STD))
            {
                similaterRetVal = SHEET_NAME_A1_2_REV;
            }
            return similaterRetVal;
        }
        // 決算書1-4CRのシート名称を返却する
        public static String getSheetNameA1_4()
        {
            // Outside STD mode this yields "A1-3", following the positional pairing of the A1
            // names.
            String similaterRetVal = SHEET_NAME_A1_4_STD;
            // 企業価値評価と管理会計ツールの時
            if (!REPORT_TYPE.Equals(REPORT_TYPE_STD))
            {
                similaterRetVal = SHEET_NAME_A1_4_REV;
            }
            return similaterRetVal;
        }
        // 決算書1-5SGAのシート名称を返却する
        public static String getSheetNameA1_5()
        {
            // Outside STD mode this yields "A1-4", the fourth key of SHEETS_A1_REV.
            String similaterRetVal = SHEET_NAME_A1_5_STD;
            // 企業価値評価と管理会計ツールの時
            if (!REPORT_TYPE.Equals(REPORT_TYPE_STD))
            {
                similaterRetVal = SHEET_NAME_A1_5_REV;
            }
            return similaterRetVal;
        }
        // 企業価値評価と管理会計ツールの場合に、
        // 固変分析テンプレートファイル名を返却する
        public static String getTemplateFileName()
        {
            // With REPORT_TYPE equal to "STD" this gives the .xlsx template; any other value gives
            // the .xlsm one.
            String similaterRetVal = TEMPLATE_FILE_STD;
            // 企業価値評価と管理会計ツールの時
            if (!REPORT_TYPE.Equals(REPORT_TYPE_STD))
            {
                similaterRetVal = TREMPATE_FILE_REV;
            }
            return similaterRetVal;
        }
        // 決算書の帳票採用シートリストを返却する
        public static Dictionary<String, bool> getSheetsA1()
        {
            // The shared dictionary instance is returned, not a copy, so adding or changing an
            // entry through the result alters what every later call sees; the same holds for every
            // list getter below.
            Dictionary<String, bool> similaterRetVal = SHEETS_A1_STD;
            // 企業価値評価と管理会計ツールの時
            if (!REPORT_TYPE.Equals(REPORT_TYPE_STD))
            {
                similaterRetVal = SHEETS_A1_REV;
            }
            return similaterRetVal;

        }
        // 組替計算書の帳票採用シートリストを返却する
        public static Dictionary<String, bool> getSheetsA2()
        {
            // Same choice as the A1 getters, but routed through isStdReport, which applies the
            // identical comparison, so both forms agree for every REPORT_TYPE value.
            if (isStdReport())
                return SHEETS_A2_STD;
            return SHEETS_A2_DEV;
        }
        // A2シート名称補正する
        public static String getA2SheetName(String shtId)
        {
            // Starts empty so that an STD-mode ID matching none of the branches comes back as ""
            // rather than null.
            String similaterRetVal = "";
            if (isStdReport())
            {
                // In STD mode, for example, "A2-3" gives "2-3 組替CF", while "A2-3-1", the ID used
                // by the non-STD list, gives ""; a null shtId would throw at this first Equals
                // call.
                if (shtId.Equals("A2-1"))
                    similaterRetVal = "2-1 組替PL";
                else if (shtId.Equals("A2-2"))
                    similaterRetVal = "2-2 組替BS";
                else if (shtId.Equals("A2-3"))
                    similaterRetVal = "2-3 組替CF";
                //  企業価値評価と管理会計ツールの時に間接法CFわ直接法に変更
                else if (shtId.Equals("A2-4"))
                    similaterRetVal = "2-4 直接法的CF";
                else if (shtId.Equals("A2-5"))
                    similaterRetVal = "2-5 組替FSサマリ";
            }
            else
            {
                // Outside STD mode no mapping is applied, and the ID itself serves as the sheet
                // name.
                similaterRetVal=shtId;
            }
            return similaterRetVal;
        }
        // 正常収益力分析の帳票採用シートリストを返却する
        public static Dictionary<String, bool> getSheetsA4_1()
        {
            // The STD list is keyed by display names and the non-STD list by bare IDs;
            // getA4SheetName converts the IDs into those STD names.
            if (isStdReport())
                return SHEETS_A4_1_STD;
            return SHEETS_A4_1_DEV;
        }
       
        // A4シート名称補正する
        public static String getA4SheetName(String shtId)
        {
            // In STD mode five IDs are mapped, for example "A4-2-1" to "4-2 運転資本分析"; unmatched IDs
            // give "", and a null shtId would throw at the first Equals call.
            String similaterRetVal = "";
            if (isStdReport())
            {
                if (shtId.Equals("A4-1-1"))
                    similaterRetVal = "4-1.1 正常収益力分析(サマリ）";
                else if (shtId.Equals("A4-1-2"))
                    similaterRetVal = "4-1.2 正常収益力分析";
                else if (shtId.Equals("A4-2-1"))
                    similaterRetVal = "4-2 運転資本分析";
                else if (shtId.Equals("A4-1-3"))
                    similaterRetVal = "4-1.3 正常収益力分析（比較）";
                else if (shtId.Equals("A4-1-4"))
                    similaterRetVal = "4-1.4 正常収益力分析（グラフ）";
            }
            else
            {
                // Unlike the STD branch, this keeps IDs such as "A4-2-2" and "A4-3" that the STD
                // mapping does not recognise.
                similaterRetVal=shtId;
            }
            return similaterRetVal;
        }

        // 純資産・運転資本分析の帳票採用シートリストを返却する
        public static Dictionary<String, bool> getSheetsA4_2()
        {
            if (isStdReport())
                return SHEETS_A4_2_STD;
            return SHEETS_A4_2_DEV;
        }

       
        // 会計の質分析の帳票採用シートリストを返却する
        public static Dictionary<String, bool> getSheetsA5()
        {
            // In STD mode the list names fourteen sheets, of which only two are flagged true; the
            // non-STD list holds twenty-three IDs, with only A5-1-1 flagged true.
            if (isStdReport())
                return SHEETS_A5_STD;
            return SHEETS_A5_DEV;
        }
        // 会計の質分析の帳票採用シートを補正する
        public static String getSheetNameA5(String shtId)
        {
            String similaterRetVal = "";
            if (isStdReport())
            {
                try
                {
                    // The indexer throws KeyNotFoundException for an unknown ID, and
                    // ArgumentNullException for null; the catch turns either into "", so "A2-1"
                    // gives "2-1 組替PL" but "A2-5" gives "".
                    similaterRetVal = SHEET_A5_NAME_DIC_STD[shtId];
                }
                catch (Exception)
                {
                    similaterRetVal = "";
                }

            }
            else
            {
                // Outside STD mode no lookup is made, so the ID comes back unchanged even when the
                // rename list lacks it.
                similaterRetVal=shtId;
            }
            return similaterRetVal;

        }
        // 簡易シミュレーションの帳票採用シートリストを返却
        public static Dictionary<String, bool> getSheetsA6()
        {
            // SHEETS_A6_STD and SHEETS_A6_DEV are also public, so code can read them directly,
            // bypassing the REPORT_TYPE check made here.
            if (isStdReport())
                return SHEETS_A6_STD;
            return SHEETS_A6_DEV;
        }

        // 簡易シミュレーションの帳票採用シートを補正する
        public static String getSheetNameA6(String shtId)
        {
            String similaterRetVal = "";
            if (isStdReport())
            {
                try
                {
                    // The A6 rename list holds only five IDs: "A4-2-1" gives "4-2 運転資本分析", while
                    // an ID such as "A6-1", or a null, ends in the catch and yields "".
                    similaterRetVal = SHEET_A6_NAME_DIC_STD[shtId];
                }
                catch (Exception)
                {
                    similaterRetVal = "";
                }

            }
            else
            {
                // Outside STD mode the ID is returned as given, so "A6-1" stays "A6-1" here but
                // becomes "" in STD mode.
                similaterRetVal=shtId;
            }
            return similaterRetVal;

        }
        #endregion
    }
}
