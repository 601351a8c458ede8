/*
 * Builds the A1-4 report sheet. It writes the header first, then fills the GROUP1 rows through the
 * inherited generator, passing null as the report type.
 */
using System.Windows.Forms;

using MelbeNor.guiComp;

using MelbeNor.beans;
using MelbeNor.estAction.cmnProc;
using MelbeNor.frm;

namespace MelbeNor.mitenix
{
    class ReportA1_4Mitenix : ReportA1Mitenix
    {
        private const int ROW_NO_HEADER = 4;
        private const int COL_NO_PERIODE_START_NO = 4;
        private const int COL_NO_ITEM = 3;

        public void CreateReportSheet(ReptA1_4Sheet reptSheet, ReportInfo reptInfo)
        {

            SetReportHeader(reptSheet, reptInfo);

            GenerateReportSheet(reptSheet, reptInfo, null);

        }
    }
}
