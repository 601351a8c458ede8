/*
 * Reports whether report settings produce any period: checkPeriod prepares a separate ReportInfo
 * filled through CloneFrom and SetupReportInfo, and returns false when its FromPeriodList ends up
 * empty.
 */
using MelbeNor.beans.mc;
using MelbeNor.beans;
using MelbeNor.estAction.cmnProc;
using Microsoft.Office.Interop.Excel;

namespace MelbeNor.app
{
    class GenApp : BaseReptApp
    {
        public bool checkPeriod(ReportInfo reptInfo)
        {
            ReportInfo reptInfoWk = new ReportInfo();
            reptInfoWk.CloneFrom(reptInfo);
            SetupReportInfo(ref reptInfoWk);
            bool ret = true;
            if (reptInfoWk.FromPeriodList.Count == 0)
            {
                ret = false;
            }
            return ret;
        }
    }
}
