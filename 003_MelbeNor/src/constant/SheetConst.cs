/*
 * Holds the sheet identifiers used to look up worksheets in the workbook. Some are short
 * SheetN-style identifiers and others are full titled names, so each value must match the text the
 * workbook lookup expects exactly.
 */
using System;

using Excel = Microsoft.Office.Interop.Excel;

namespace MelbeNor.constant
{
    public class SheetConst
    {
        public static String SHEET_PARAM_INP = "Sheet10";
        public static String SHEET_SIM_1P = "Sheet9";
        public static String SHEET_BS = "Sheet12";
        public static String SHEET_PL = "Sheet13";
        public static String SHEET_PARAM_BAK = "Sheet34";
        public static String SHEET_SCHEDULE = "Sheet11";
        public static String SHEET_NORMAL_EARNING = "Sheet29";
        public static String SHEET_PARAM_ORG = "6-A2 パラメータ一覧";
        public static String SHEET_RECOMBINE_CF = "Sheet19";
        public static String SHEET_VALUE_EST = "Sheet15";
        /// <summary>
        /// Holds the same text as SIM_NAME_A4_2_WORK_CAPITAL_ANALY, so changing one does not change
        /// the other.
        /// </summary>
        public static String SHEET_WRK_CAPT_ANALY = "4-2 運転資本分析";
        public static String SHEET_A5_VALUE_EST = "Sheet17";
        public static String SIM_NAME_A5_VALUE_EST	= "5-2 分析指標 （利益の質)";
        public static String SIM_NAME_A4_1_2_NORMAL_EARN = "4-1.2 正常収益力分析";
        public static String SIM_NAME_A4_2_WORK_CAPITAL_ANALY = "4-2 運転資本分析";
        public static String SHEET_NAME_PL = "6-2 予測PL";
        public static String SHEET_NAME_A3_2_1_NET_ASSERT_ANALYSIS = "3-2.1 純資産分析（サマリ）";
        public static String SHEET_NAME_EVAL_PARAM = "7-2 評価関連パラメータinput";


    }
}
