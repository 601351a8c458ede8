/*
 * Declares two builders of workbook sheets from report data; the second also takes an append mode.
 */
using Microsoft.Office.Interop.Excel;
using MelbeNor.beans;
using MelbeNor.constant;

namespace MelbeNor.app {
    interface IfReptA4App {
        void CreateA4_1_2Sheet(Workbook wb, ReportInfo reptInfo);
        void CreateA4_2Sheet(Workbook wb, ReportInfo reptInfo, string appendMode);
    }

}
