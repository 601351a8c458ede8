/*
 * Holds an Excel file path and a performance name that are fixed at construction, plus a list of
 * template sheet entries that callers append to one at a time.
 */
using System;
using System.Collections.Generic;

namespace MelbeNor.beans
{
    public class EstInfo
    {
        //excel파일 경로
        private String _excelDataPath = "";
        //성능 이름
        private String _perfName = "";

        /// <summary>
        /// Created empty in the constructor, so it is never null; entries stay in insertion order
        /// and duplicates are kept.
        /// </summary>
        private List<EstTemplateSheetInfo> _tmplShtInfo;

        public EstInfo(String xlsPath, String perfName)
        {
            _excelDataPath = xlsPath;
            _perfName      = perfName;
            _tmplShtInfo   = new List<EstTemplateSheetInfo>();
        }

        ~EstInfo()
        {
            
        }

        /**
         * getter
         */
        public String XlsPath
        {
            get { return _excelDataPath; }
        }
        public String PerformanceName
        {
            get { return _perfName; }
        }
        /// <summary>
        /// Returns the list itself rather than a copy, so callers can change it directly.
        /// </summary>
        public List<EstTemplateSheetInfo> GetSheetInfo()
        {
            return _tmplShtInfo;
        }

        /**
         * setter
         */

        public void AddSheetInfo(EstTemplateSheetInfo shtInfo)
        {
            // A null argument is stored as-is.
            _tmplShtInfo.Add(shtInfo);
        }

    }
}
