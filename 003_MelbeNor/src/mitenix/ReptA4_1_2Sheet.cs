/*
 * Prepares the A4-1-2 worksheet of an Excel workbook through Office Interop. The constructor finds
 * the sheet by name and fills its row and column positions from one of two fixed layouts: a
 * standard one with six template row groups, or a development one with four. The init methods then
 * register analysis item info for the group row ranges. The copy and insert variants go on to
 * expand period columns in groups 1 to 6 using the report's from and to period lists, and finally
 * print the unit information. All of this reads the position fields, so it depends on the layout
 * the constructor has already set.
 */
using System.Collections.Generic;
using Microsoft.Office.Interop.Excel;

namespace MelbeNor.mitenix
{
    /// <summary>
    /// Report_A4_1_2シートを管理クラス
    /// </summary> 
    public class ReptA4_1_2Sheet : ReptA4Sheet
    {
        // 基数テンプレート
        private int _tmplGroup3StartRow = -1;
        /// <summary>
        /// Each end row defaults to one below its start row's default. The development layout never
        /// assigns groups 5 and 6, so they keep -1 and -2 and are passed that way to the group
        /// methods below.
        /// </summary>
        private int _tmplGroup3EndRow = -2;
        private int _tmplGroup4StartRow = -1;
        private int _tmplGroup4EndRow = -2;
        private int _tmplGroup5StartRow = -1;
        private int _tmplGroup5EndRow = -2;
        private int _tmplGroup6StartRow = -1;
        private int _tmplGroup6EndRow = -2;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="wb"></param>
        /// <param name="reportInfo"></param>
        public ReptA4_1_2Sheet(Microsoft.Office.Interop.Excel.Workbook wb, MelbeNor.beans.ReportInfo reportInfo)
            :base(wb, reportInfo)
        {
            // The sheet is looked up by the name CommonConst returns for the A4-1-2 key. The
            // layout setup that follows fills the position fields before construction returns.
            this.sht = (Microsoft.Office.Interop.Excel.Worksheet)wb.Worksheets[constant.CommonConst.getA4SheetName("A4-1-2")];

            // ベースデータ設定
            this.reptInfo = reportInfo;

            // シート位置情報初期化
            if (constant.CommonConst.isStdReport())
            {
                // 標準版
                this.initPosInfoStd();
            }
            else
            {
                // デベロップ版
                this.initPosInfoDev();
            }
        }

        /// <summary>
        /// 指定されたグループの分析項目行位置の取得
        /// </summary>
        /// <param name="grpNo">グループNO</param>
        /// <returns>分析項目行位置</returns>
        public int GetAnalysisGroupHeaderRow(int grpNo)
        {
            // grpNo is not used. Every group shares the period header row, which is 4 in the
            // standard layout and 15 in the development one.
            return peroidHeadRow;
        }

        /// <summary>
        /// 指定されたグループの開始位置を取得
        /// </summary>
        /// <param name="grpNo">グループNO</param>
        /// <returns>開始位置</returns>
        public int GetGroupStartRow(int grpNo)
        {
            // Stays -1 for any group number other than 1 to 6. For example, in the standard layout
            // grpNo 4 yields 55, while in the development layout grpNo 5 yields the field default
            // of -1.
            int ret = -1;
            if (grpNo == 1)
            {
                ret = this._tmplAnalysisGroup1StartRow;
            }
            else if (grpNo == 2)
            {
                ret = this._tmplAnalysisGroup2StartRow;
            }
            else if (grpNo == 3)
            {
                ret = this._tmplGroup3StartRow;
            }
            else if (grpNo == 4)
            {
                ret = this._tmplGroup4StartRow;
            }
            else if (grpNo == 5)
            {
                ret = this._tmplGroup5StartRow;
            }
            else if (grpNo == 6)
            {
                ret = this._tmplGroup6StartRow;
            }
            return ret;
        }

        #region 初期化操作
        /// <summary>
        /// 位置情報初期化処理(Dev)
        /// </summary>
        private void initPosInfoDev()
        {
            // シート範囲
            this.startRow = 17;
            this.endRow = 233;
            this.startCol = 12;
            // The period range starts one column after startCol, so it starts at column 13 in this
            // layout.
            this.startRangeCol = startCol + 1;

            // 調書No列位置
            this.pidRow = -1;

            //　期間行位置
            this.peroidHeadRow = 15;

            // 単位情報行位置
            this.unitInfoRow = this.peroidHeadRow;
            // The unit info shares row 15 with the period header and sits in column 11, the same
            // column as the project name and range start.
            this.unitInfoCol = 11;

            // プロ名,レンジ
            this._pjNameRow = 12;
            this._pjNameCol = 11;
            this._rngStartRow = 14;
            this._rngStartCol = 11;
            
            // テンプレートデータ範囲
            this._tmplAnalysisCdCol = 1;
            // -1 here means no variable/fixed code column in this layout, while the standard
            // layout uses column 3.
            this._tmplVarFixCdCol = -1;
            this._tmplDebitCreditCdCol = 2;

            // Rows 67, 120, 179 and 180 fall between the group ranges. Groups 5 and 6 are not set
            // in this layout.
            this._tmplAnalysisGroup1StartRow = 14;
            this._tmplAnalysisGroup1EndRow = 66;
            this._tmplAnalysisGroup2StartRow = 68;
            this._tmplAnalysisGroup2EndRow = 119;
            this._tmplGroup3StartRow = 121;
            this._tmplGroup3EndRow = 178;
            this._tmplGroup4StartRow = 181;
            this._tmplGroup4EndRow = 232;
        }

        /// <summary>
        /// 位置情報初期化処理(Std)
        /// </summary>
        private void initPosInfoStd()
        {
            // シート範囲
            this.startRow = 3;
            this.endRow = 200;
            this.startCol = 5;
            // With startCol 5, the period range starts at column 6.
            this.startRangeCol = startCol + 1;
            
            // 調書No列位置
            this.pidRow = -1;

            //　期間行位置
            this.peroidHeadRow = 4;
            
            // プロ名
            this._pjNameRow = 1;
            this._pjNameCol = 2;
            
            // 単位情報行位置
            this.unitInfoRow = _pjNameRow + 1;
            // The unit info row is derived from the project name row, 1 + 1 = 2, so moving
            // _pjNameRow moves the unit info row too.
            this.unitInfoCol = 2;
            
            // レンジ開始位置
            this._rngStartRow = 3;
            this._rngStartCol = 2;
            
            // テンプレートデータ範囲
            this._tmplAnalysisCdCol = 1;
            this._tmplVarFixCdCol = 3;
            this._tmplDebitCreditCdCol = 4;

            // The six groups cover rows 3-9, 10-48, 50-54, 55-146, 149-153 and 154-192. Rows 49,
            // 147 and 148 lie outside every group.
            this._tmplAnalysisGroup1StartRow = 3;
            this._tmplAnalysisGroup1EndRow = 9;
            this._tmplAnalysisGroup2StartRow = 10;
            this._tmplAnalysisGroup2EndRow = 48;
            this._tmplGroup3StartRow = 50;
            this._tmplGroup3EndRow = 54;
            this._tmplGroup4StartRow = 55;
            this._tmplGroup4EndRow = 146;
            this._tmplGroup5StartRow = 149;
            this._tmplGroup5EndRow = 153;
            this._tmplGroup6StartRow = 154;
            this._tmplGroup6EndRow = 192;
        }
        #endregion

        #region シート作成
        /// <summary>
        /// シート別分析項目情報を作成
        /// </summary>
        protected void InitSheetAnalysisItemInfo()
        {
            // The base work runs first. Entries keyed GROUP3 to GROUP6 are then stored, each built
            // by DoInitSheetAnalysisItemInfo from that group's start and end rows.
            base.InitSheetAnalysisItemInfo();

            // グループ
            _mapSheetAnalysisItemInfoDict["GROUP3"] = this.DoInitSheetAnalysisItemInfo(this._tmplGroup3StartRow, this._tmplGroup3EndRow);
            _mapSheetAnalysisItemInfoDict["GROUP4"] = this.DoInitSheetAnalysisItemInfo(this._tmplGroup4StartRow, this._tmplGroup4EndRow);
            _mapSheetAnalysisItemInfoDict["GROUP5"] = this.DoInitSheetAnalysisItemInfo(this._tmplGroup5StartRow, this._tmplGroup5EndRow);
            _mapSheetAnalysisItemInfoDict["GROUP6"] = this.DoInitSheetAnalysisItemInfo(this._tmplGroup6StartRow, this._tmplGroup6EndRow);
        }

        /// <summary>
        ///  シート初期化方法(テンプーレート別分析項目情報利用）
        /// </summary>
        public void InitForRenew()
        {
            // Only rebuilds the analysis item info. No columns are copied or inserted, and the
            // unit info is not printed.
            this.InitSheetAnalysisItemInfo();
        }

        /// <summary>
        /// シート初期化方法 複写版
        /// </summary>
        public override void InitSheetWithCopyCol()
        {
            // The item info is built from the group row ranges before any column work starts.
            this.InitSheetAnalysisItemInfo();

            // Groups are expanded in turn from 1 to 6 with the same start column, range column and
            // period lists. Only the row range differs between calls.
            InitSheetWithCopyCol(_tmplAnalysisGroup1StartRow, _tmplAnalysisGroup1EndRow, this.startCol, this.startRangeCol, reptInfo.FromPeriodList, reptInfo.ToPeriodList);
            InitSheetWithCopyCol(_tmplAnalysisGroup2StartRow, _tmplAnalysisGroup2EndRow, this.startCol, this.startRangeCol, reptInfo.FromPeriodList, reptInfo.ToPeriodList);
            InitSheetWithCopyCol(_tmplGroup3StartRow, _tmplGroup3EndRow, this.startCol, this.startRangeCol, reptInfo.FromPeriodList, reptInfo.ToPeriodList);
            InitSheetWithCopyCol(_tmplGroup4StartRow, _tmplGroup4EndRow, this.startCol, this.startRangeCol, reptInfo.FromPeriodList, reptInfo.ToPeriodList);
            InitSheetWithCopyCol(_tmplGroup5StartRow, _tmplGroup5EndRow, this.startCol, this.startRangeCol, reptInfo.FromPeriodList, reptInfo.ToPeriodList);
            InitSheetWithCopyCol(_tmplGroup6StartRow, _tmplGroup6EndRow, this.startCol, this.startRangeCol, reptInfo.FromPeriodList, reptInfo.ToPeriodList);

            // 単位情報を表示
            this.PrinttUnitInfo();
        }


        /// <summary>
        /// シート初期化方法 挿入版
        /// </summary>
        public override void InitSheetWithInsCol()
        {
            // Same order of steps as the copy version: item info first, then groups 1 to 6, then
            // the unit info.
            this.InitSheetAnalysisItemInfo();

            // All six groups are processed when columns are inserted, as in the copy version.
            InitSheetWithInsCol(_tmplAnalysisGroup1StartRow, _tmplAnalysisGroup1EndRow, this.startCol, this.startRangeCol, reptInfo.FromPeriodList, reptInfo.ToPeriodList, true);
            InitSheetWithInsCol(_tmplAnalysisGroup2StartRow, _tmplAnalysisGroup2EndRow, this.startCol, this.startRangeCol, reptInfo.FromPeriodList, reptInfo.ToPeriodList, true);
            InitSheetWithInsCol(_tmplGroup3StartRow, _tmplGroup3EndRow, this.startCol, this.startRangeCol, reptInfo.FromPeriodList, reptInfo.ToPeriodList, true);
            InitSheetWithInsCol(_tmplGroup4StartRow, _tmplGroup4EndRow, this.startCol, this.startRangeCol, reptInfo.FromPeriodList, reptInfo.ToPeriodList, true);
            InitSheetWithInsCol(_tmplGroup5StartRow, _tmplGroup5EndRow, this.startCol, this.startRangeCol, reptInfo.FromPeriodList, reptInfo.ToPeriodList, true);
            InitSheetWithInsCol(_tmplGroup6StartRow, _tmplGroup6EndRow, this.startCol, this.startRangeCol, reptInfo.FromPeriodList, reptInfo.ToPeriodList, true);

            // 単位情報を表示
            this.PrinttUnitInfo();
        }
        #endregion

        #region シート作成
        /// <summary>
        /// シート作成処理
        /// </summary>
        public override void CreateSheet(List<string> analyCdList , beans.PeriodsData plData)
        {
        }
        #endregion
        
    }
}
