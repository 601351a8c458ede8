/*
 * Creates the A1-5 report sheet in two steps: the shared header, then the inherited GROUP1 row
 * generation with no report type.
 */
using System.Windows.Forms;

using MelbeNor.guiComp;

using MelbeNor.beans;
using MelbeNor.estAction.cmnProc;
using MelbeNor.frm;

namespace MelbeNor.mitenix
{
    class ReportA1_5Mitenix : ReportA1Mitenix
    {
        private const int ROW_NO_HEADER = 4;
        private const int COL_NO_PERIODE_START_NO = 4;
        private const int COL_NO_ITEM = 2;


        public void CreateReportSheet(ReptA1_5Sheet reptSheet, ReportInfo reptInfo)
        {

            SetReportHeader(reptSheet, reptInfo);

            GenerateReportSheet(reptSheet, reptInfo, null);

        }
    }
}
