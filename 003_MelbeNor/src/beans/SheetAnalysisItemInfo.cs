/*
 * Holds four text codes that default to empty, plus a row index of -1 until one is assigned.
 */
namespace MelbeNor.beans
{
    public class SheetAnalysisItemInfo
    {
        public string analysisCd = "";
        public string varFixCd = "";
        public string debitCreditCd = "";
        public int row = -1;
        public string summaryDetail = "";

        public SheetAnalysisItemInfo()
        {
        }
    }
}
