/*
 * Pairs an McItemInfo with a title string; the title can be replaced later, while the McItemInfo
 * exposed as SheetInfo is fixed at construction.
 */
using System;
using Excel = Microsoft.Office.Interop.Excel;

namespace MelbeNor.beans.mc
{
    public class BaseItemInfo
    {
        private McItemInfo _info;
        private String _title = "";
    	
        public BaseItemInfo(McItemInfo info, String title)
        {
            _info = info;
            _title = title;
        }
        
        public String Title
        {
            get { return _title; }
            set { _title = value; }
        }

        public McItemInfo SheetInfo
        {
            get { return _info; }
        }
    }
}
