using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Office.Interop.Excel;
using System.Windows.Forms;
using MelbeNor.beans;
using System.Diagnostics;
using System.Drawing;
using MelbeNor.eppxls;

namespace MelbeNor.utils
{
    /// <summary>
    /// Reads template sheets into SheetContent and A6ParamSet models, either through a live Excel
    /// instance (ExcelApp) or from the file (EpExcelApp).
    /// </summary>
    public class SheetAccesser
    {

        public SheetAccesser()
        {
        }
        ~SheetAccesser()
        {
        }

        /// <summary>
        /// 6-A3 パラメータ一覧 (原データ)のパラメータ情報を取得し、Beanにセットする
        /// </summary>
        /// <returns>パラメータ情報</returns>
        public static A6ParamSet ReadA6Params(ExcelApp xlsApp)
        {
            Microsoft.Office.Interop.Excel.Worksheet xlsSht = xlsApp.GetSheet("6-A3 パラメータ一覧 (原データ)");

            Dictionary<string, int> chkStatusMap = new Dictionary<string, int>();

            // チェックボックスの値取得
            for (int j = 1; j <= xlsSht.Shapes.Count; j++)
            {
                // Shapes that are not Forms 2.0 checkboxes fail one of the casts below and are
                // skipped, so only real checkboxes enter the map.
                try
                {
                    dynamic objCtl = xlsSht.Shapes.Item(j).OLEFormat.Object;
                    Microsoft.Office.Interop.Excel.OLEObject xlsOle = (Microsoft.Office.Interop.Excel.OLEObject)objCtl;
                    Microsoft.Vbe.Interop.Forms.CheckBox ck = (Microsoft.Vbe.Interop.Forms.CheckBox)xlsOle.Object;
                    int iValue = 0;
                    if (ck.Value)
                    {
                        iValue = 1;
                    }
                    String keyName = xlsOle.Name;
                    // Keyed by the OLE object name. A later shape with the same name overwrites
                    // the earlier state.
                    chkStatusMap[keyName] = iValue;
                }
                catch (Exception) { }
            }

            int nRows = xlsSht.UsedRange.Rows.Count;

            A6ParamSet paramSet = new A6ParamSet();
            // The read is fixed to columns 1 to 13 from the first row. Value2 returns a 1-based
            // array, so values[row, col] matches the sheet row and column.
            Microsoft.Office.Interop.Excel.Range xlsRange = xlsSht.Range[xlsSht.Cells[1, 1], xlsSht.Cells[nRows, 13]];

            Object[,] values = xlsRange.Value2;

            // Rows 1 and 2 are not read as parameters; data starts at row 3.
            for (int row = 3; row <= nRows; row++)
            {
                try
                {
                    // Only rows with a non-blank item number in column 2 become parameters. If the
                    // number does not parse, the outer catch skips the row.
                    if (values[row, 2] != null && values[row, 2].ToString().Trim().Length > 0)
                    {
                        A6Param param = new A6Param();
                        param.RowNo = row;
                        param.ItemNo = int.Parse(values[row, 2].ToString());

                        if (values[row, 3] != null)
                        {
                            param.A6No = int.Parse(values[row, 3].ToString());
                        }
                        // These are direct casts, so a numeric name or description throws and the
                        // whole row is skipped.
                        param.ParamName = (String)values[row, 4];
                        param.Description = (String)values[row, 12];
                        // Columns 7 to 11 always give five entries in each of the three lists. An
                        // empty or non-numeric cell adds 0, so list positions stay aligned with
                        // the columns.
                        for (int col = 7; col <= 11; col++)
                        {
                            try
                            {
                                double dbVal = double.Parse(values[row, col].ToString());
                                param.addValue(dbVal);
                                param.addOrgValue(dbVal);
                                param.addKeyInValue(dbVal);
                            }
                            catch (Exception ex)
                            {
                                // 数値変換対象外
                                param.addValue(0);
                                param.addOrgValue(0);
                                param.addKeyInValue(0);
                            }
                        }

                        //スケジュールグループ取得
                        String sch = "";
                        if (values[row, 13] != null)
                        {
                            sch = values[row, 13].ToString();
                        }
                        param.ScheduleGroup = sch;

                        // チェックボックスの値をセットする
                        String keyName = "CheckBox" + param.ItemNo;
                        if (chkStatusMap.ContainsKey(keyName))
                        {
                            param.CheckStatus = chkStatusMap[keyName];
                            param.CheckBoxName = keyName;
                        }
                        else
                        {
                            param.CheckStatus = 0;
                            param.CheckBoxName = "";
                        }

                        // スケジュールで上書き設定する情報があるかどうか（0:ない　1:ある）
                        param.IsKeyInputedValue = 0;

                        paramSet.AddParam(param);
                    }
                }
                catch (Exception ex)
                {
                    continue;
                }
            }


            // Only the range and sheet references obtained here are released; the application
            // object stays with the caller.
            if (System.Runtime.InteropServices.Marshal.IsComObject(xlsRange)) System.Runtime.InteropServices.Marshal.ReleaseComObject(xlsRange);
            if (System.Runtime.InteropServices.Marshal.IsComObject(xlsSht)) System.Runtime.InteropServices.Marshal.ReleaseComObject(xlsSht);
            return paramSet;
        }


        /// <summary>
        /// Reads the values, formats, formulas and fill colours of every cell in the used range,
        /// plus the checkboxes and combo boxes on the sheet. shtType decides whether formula cells
        /// may be written.
        /// </summary>
        public static SheetContent ReadFromSheet(ExcelApp xlsApp, String shtName, String shtType)
        {
            SheetContent sheetContent = new SheetContent(shtName);

            Microsoft.Office.Interop.Excel.Worksheet xlsSht = xlsApp.GetSheet(shtName);
            // The sheet is activated before its ranges and controls are read.
            xlsSht.Activate();

            int dimNR = xlsSht.UsedRange.Rows.Count;
            int dimNC = xlsSht.UsedRange.Columns.Count;

            String errMsg;
            errMsg = "ReadFromSheet>>>" + shtName + ": 行数=" + dimNR + ", 列数=" + dimNC;
            Console.WriteLine(errMsg);

            // 先に隠し行・列の判定
            Stopwatch sw1 = new Stopwatch();
            sw1.Start(); // stop再びスタートさせると最後から計算し直し

            // Hidden columns are collected before the cell loop because that loop looks them up
            // with IsHiddenCol to skip whole columns.
            for (int c = 1; c <= dimNC; c++)
            {
                if (xlsSht.Columns[c].Hidden)
                {
                    sheetContent.RegHiddenCol(c);
                }
            }

            sw1.Stop();

            // ElapsedMilliseconds / 1000 is integer division, so the time is truncated to whole
            // seconds, e.g. 1999 ms prints as 1.
            errMsg = "ReadFromSheet>>>" + shtName + ": 隠し列処理時間=" + sw1.ElapsedMilliseconds / 1000 + "秒";
            Console.WriteLine(errMsg);

            Stopwatch sw = new Stopwatch();
            sw.Start(); // stop再びスタートさせると最後から計算し直し

            Microsoft.Office.Interop.Excel.Range rng = xlsSht.Range[xlsSht.Cells[1, 1], xlsSht.Cells[dimNR, dimNC]];
            Color defaultFontColor = Color.Black;
            errMsg = "ReadFromSheet>>>" + shtName + ": Range数=" + (dimNR * dimNC);
            Console.WriteLine(errMsg);

            // Iterating the range goes cell by cell, so each property read below is a separate COM
            // call.
            foreach (Microsoft.Office.Interop.Excel.Range item in rng)
            {
                try
                {
                    int rowNo = item.Row;

                    // 行が非表示の場合、情報として残す
                    if (xlsSht.Rows[rowNo].Hidden)
                    {
                        sheetContent.RegHiddenRow(rowNo);
                    }
                    else
                    {
                        int colNo = item.Column;
                        // 列が非表示の場合は情報は残さない
                        if (!sheetContent.IsHiddenCol(colNo))
                        {
                            String value = "";
                            try
                            {
                                if (item.Value != null)
                                {
                                    value = item.Value.ToString();
                                }
                            }
                            catch (Exception ex)
                            {
                                // A value that cannot be read is stored as "0" instead of aborting
                                // the cell.
                                value = "0";
                            }

                            String numFormat = item.NumberFormat;
                            // Excel's "General" format becomes the .NET general specifier "G".
                            if (numFormat.Equals("General"))
                            {
                                numFormat = "G";
                            }
                            else if (numFormat.Contains("_"))
                            {
                                // \ と _ は使用できない
                                int pos = numFormat.IndexOf("_");
                                numFormat = numFormat.Substring(0, pos);
                            }

                            String cellFmla = item.Formula;
                            int colorVal = (int)item.Interior.Color;
                            Color defaultBackColor = Color.White;
                            // Interior.Color is an OLE colour in BGR order. White is 0xFFFFFF in
                            // either order, so it keeps Color.White, and every other value goes
                            // through FromOle so red and blue are not swapped.
                            if (colorVal != 0xFFFFFF)
                            {
                                defaultBackColor = ColorTranslator.FromOle(colorVal);
                            }
                            String cellType = CellContent.TYPE_VALUE;

                            bool bWrite = true;
                            // For a constant cell, Formula returns the same text as the value, so
                            // only differing text marks a real formula. A formula whose text
                            // happens to equal its value is read as a plain value.
                            if (cellFmla != null && cellFmla.Length > 0 && !cellFmla.Equals(value))
                            {
                                cellType = CellContent.TYPE_FORMULA;
                                // Formula cells stay writable only on key-input sheets; on every
                                // other sheet type they are read-only.
                                if (!shtType.Equals(EstTemplateSheetInfo.SHT_TYPE_KEY_INPUT))
                                {
                                    bWrite = false;
                                }
                            }

                            double val = 0;
                            // A non-empty value that is not a number is never writable, while an
                            // empty cell stays writable.
                            if (value.Length > 0 && !double.TryParse(value, out val))
                            {
                                bWrite = false;
                            }

                            CellContent cellContent = new CellContent(rowNo, colNo, value, cellType);
                            cellContent.SetCellBackColor(defaultBackColor);
                            cellContent.setCellTextColor(defaultFontColor);
                            cellContent.Format = numFormat;
                            cellContent.isWritable = bWrite;

                            // The description holds the formula text for formula cells and the
                            // value text otherwise.
                            if (cellType.Equals(CellContent.TYPE_FORMULA))
                            {
                                cellContent.AddDescription(cellFmla);
                            }
                            else
                            {
                                cellContent.AddDescription(value);
                            }

                            sheetContent.AddCellContent(cellContent);
                        }

                    }

                }
                catch (Exception ex)
                {
                    String errstr = ex.Message;
                    continue;
                }
            }

            sw.Stop();

            errMsg = "ReadFromSheet>>>" + shtName + ": Cell処理時間=" + sw.ElapsedMilliseconds / 1000 + "秒";
            Console.WriteLine(errMsg);

            sw = new Stopwatch();
            sw.Start(); // stop再びスタートさせると最後から計算し直し

            // チェックボックスの値取得
            int index = 1;
            // Count is fetched again on every pass, so each iteration makes a fresh COM call. This
            // loop covers Forms checkboxes; ActiveX controls are handled in the Shapes loop below.
            while (index <= ((Microsoft.Office.Interop.Excel._Worksheet)xlsSht).CheckBoxes().Count)
            {
                Microsoft.Office.Interop.Excel.CheckBox cb = (Microsoft.Office.Interop.Excel.CheckBox)((Microsoft.Office.Interop.Excel._Worksheet)xlsSht).CheckBoxes(index);
                int row = cb.TopLeftCell.Row;
                int col = cb.TopLeftCell.Column;
                CellContent cc = new CellContent(row, col, cb.Value.ToString(), CellContent.TYPE_CHECKBOX);

                // オリジナルの説明
                cc.AddDescription(cb.Name);
                // チェックボックスのID
                cc.CellId = cb.Name;
                sheetContent.AddCellContent(cc);
                // 描画先カラム
                sheetContent.RegCheckboxCol(col);

                index++;
            }

            // 文章で作った、ComboBoxの値取得
            for (int c = 1; c <= xlsSht.Shapes.Count; c++)
            {
                dynamic objCtl = null;
                try
                {
                    objCtl = xlsSht.Shapes.Item(c).OLEFormat.Object;
                    Microsoft.Office.Interop.Excel.OLEObject xlsOle = (Microsoft.Office.Interop.Excel.OLEObject)objCtl;
                    Microsoft.Vbe.Interop.Forms.ComboBox co = (Microsoft.Vbe.Interop.Forms.ComboBox)xlsOle.Object;

                    CellContent cc = CreateComboBox(co, xlsOle.TopLeftCell.Row, xlsOle.TopLeftCell.Column, xlsOle.Name);
                    sheetContent.AddCellContent(cc);
                    // 描画先カラム
                    sheetContent.RegCombboxCol(xlsOle.TopLeftCell.Column);
                }
                catch (Exception ex)
                {
                    // ComboBox以外のオブジェクトだったら
                    try
                    {
                        Microsoft.Office.Interop.Excel.OLEObject xlsOle = (Microsoft.Office.Interop.Excel.OLEObject)objCtl;
                        Microsoft.Vbe.Interop.Forms.CheckBox ck = (Microsoft.Vbe.Interop.Forms.CheckBox)xlsOle.Object;

                        CellContent cc = CreateCheckbox(ck, xlsOle.TopLeftCell.Row, xlsOle.TopLeftCell.Column, xlsOle.Name);
                        sheetContent.AddCellContent(cc);
                        // 描画先カラム
                        sheetContent.RegCombboxCol(xlsOle.TopLeftCell.Column);
                    }
                    catch (Exception ex2)
                    {
                        // 他のやつだったら、放置立て、何もしない
                    }
                }
            }

            sw.Stop();

            errMsg = "ReadFromSheet>>>" + shtName + ": ComoBox処理時間=" + sw.ElapsedMilliseconds / 1000 + "秒";
            Console.WriteLine(errMsg);

            return sheetContent;
        }

        /// <summary>
        /// 指定したCellに対して、更新対象とする文言を読み取りセットする
        /// </summary>
        /// <param name="xlsApp"></param>
        /// <param name="shtContent"></param>
        public static void LoadActiveCompFromSheet(ExcelApp xlsApp, SheetContent shtContent)
        {
            String shtName = shtContent.SheetId;
            Microsoft.Office.Interop.Excel.Worksheet xlsSht = xlsApp.GetSheet(shtName);

            Stopwatch sw = new Stopwatch();
            sw.Start(); // stop再びスタートさせると最後から計算し直し

            // チェックボックスの値取得
            int index = 1;

            while (index <= ((Microsoft.Office.Interop.Excel._Worksheet)xlsSht).CheckBoxes().Count)
            {
                Microsoft.Office.Interop.Excel.CheckBox cb = (Microsoft.Office.Interop.Excel.CheckBox)((Microsoft.Office.Interop.Excel._Worksheet)xlsSht).CheckBoxes(index);
                int row = cb.TopLeftCell.Row;
                int col = cb.TopLeftCell.Column;
                CellContent cc = new CellContent(row, col, cb.Value.ToString(), CellContent.TYPE_CHECKBOX);

                // オリジナルの説明
                cc.AddDescription(cb.Name);
                // チェックボックスのID
                cc.CellId = cb.Name;
                shtContent.AddCellContent(cc);
                // 描画先カラム
                shtContent.RegCheckboxCol(col);

                index++;
            }

            // 文章で作った、ComboBoxの値取得
            for (int c = 1; c <= xlsSht.Shapes.Count; c++)
            {
                dynamic objCtl = null;
                try
                {
                    objCtl = xlsSht.Shapes.Item(c).OLEFormat.Object;
                    Microsoft.Office.Interop.Excel.OLEObject xlsOle = (Microsoft.Office.Interop.Excel.OLEObject)objCtl;
                    Microsoft.Vbe.Interop.Forms.ComboBox co = (Microsoft.Vbe.Interop.Forms.ComboBox)xlsOle.Object;

                    CellContent cc = CreateComboBox(co, xlsOle.TopLeftCell.Row, xlsOle.TopLeftCell.Column, xlsOle.Name);
                    shtContent.AddCellContent(cc);
                    // 描画先カラム
                    shtContent.RegCombboxCol(xlsOle.TopLeftCell.Column);
                }
                catch (Exception ex)
                {
                    // ComboBox以外のオブジェクトだったら
                    try
                    {
                        Microsoft.Office.Interop.Excel.OLEObject xlsOle = (Microsoft.Office.Interop.Excel.OLEObject)objCtl;
                        Microsoft.Vbe.Interop.Forms.CheckBox ck = (Microsoft.Vbe.Interop.Forms.CheckBox)xlsOle.Object;

                        CellContent cc = CreateCheckbox(ck, xlsOle.TopLeftCell.Row, xlsOle.TopLeftCell.Column, xlsOle.Name);
                        shtContent.AddCellContent(cc);
                        // 描画先カラム
                        shtContent.RegCombboxCol(xlsOle.TopLeftCell.Column);
                    }
                    catch (Exception ex2)
                    {
                        // 他のやつだったら、放置立て、何もしない
                    }
                }
            }
            sw.Stop();

            string errMsg = "ReadFromSheet>>>" + shtName + ": ComoBox処理時間=" + sw.ElapsedMilliseconds / 1000 + "秒";
            Console.WriteLine(errMsg);

        }


        /// <summary>
        /// Eppplusでセルの情報を読み込む
        /// </summary>
        /// <param name="eppXlsApp"></param>
        /// <param name="shtName"></param>
        /// <returns></returns>
        public static SheetContent ReadCellsFromSheet(EpExcelApp eppXlsApp, String shtName, String shtType)
        {
            SheetContent sheetContent = new SheetContent(shtName);

            EppXlsWorkSheet xlsSht = eppXlsApp.GetSheet(shtName);

            int dimNR = xlsSht.Dimension.Rows;
            int dimNC = xlsSht.Dimension.Columns;

            String errMsg;
            errMsg = "ReadFromSheet>>>" + shtName + ": 行数=" + dimNR + ", 列数=" + dimNC;
            Console.WriteLine(errMsg);

            // 先に隠し行・列の判定
            Stopwatch sw1 = new Stopwatch();
            sw1.Start(); // stop再びスタートさせると最後から計算し直し

            for (int c = 1; c <= dimNC; c++)
            {
                if (xlsSht.ColumnHidden(c))
                {
                    sheetContent.RegHiddenCol(c);
                }
            }

            sw1.Stop();

            errMsg = "ReadFromSheet>>>" + shtName + ": 隠し列処理時間=" + sw1.ElapsedMilliseconds / 1000 + "秒";
            Console.WriteLine(errMsg);

            Stopwatch sw = new Stopwatch();
            sw.Start(); // stop再びスタートさせると最後から計算し直し

            Color defaultFontColor = Color.Black;

            errMsg = "ReadFromSheet>>>" + shtName + ": Range数=" + (dimNR * dimNC);
            Console.WriteLine(errMsg);

            for (int r = 1; r <= dimNR; r++)
            {
                for (int c = 1; c <= dimNC; c++)
                {
                    try
                    {
                        // 行が非表示の場合、情報として残す
                        if (xlsSht.RowHidden(r))
                        {
                            sheetContent.RegHiddenRow(r);
                        }
                        else
                        {
                            // 列が非表示の場合は情報は残さない
                            if (!sheetContent.IsHiddenCol(c))
                            {
                                String value = "";
                                try
                                {
                                    if (xlsSht.GetCellValue(r, c) != null)
                                    {
                                        value = xlsSht.GetCellValue(r, c).ToString();
                                    }
                                }
                                catch (Exception ex)
                                {
                                    value = "0";
                                }

                                String numFormat = xlsSht.GetCellFormat(r, c);
                                if (numFormat.Equals("General"))
                                {
                                    numFormat = "G";
                                }
                                else if (numFormat.Contains("_"))
                                {
                                    // _ は使用できない
                                    int pos = numFormat.IndexOf("_");
                                    numFormat = numFormat.Substring(0, pos);
                                }

                                // ; は使用できない
                                int semiPos = numFormat.IndexOf(";");
                                if (semiPos > 0)
                                {
                                    numFormat = numFormat.Substring(0, semiPos);
                                }

                                String cellFmla = xlsSht.GetCellFormula(r, c);

                                Color defaultBackColor = Color.White;
                                String htmlColorVal = xlsSht.GetCellBackColorRgb(r, c);
                                if (htmlColorVal != null && htmlColorVal.Length > 0)
                                {
                                    // The colour string must have at least eight hex digits. A
                                    // shorter one throws, and the outer catch then drops the whole
                                    // cell.
                                    int cRed = Convert.ToInt32(htmlColorVal.Substring(0, 2), 16);
                                    int cGreen = Convert.ToInt32(htmlColorVal.Substring(2, 2), 16);
                                    int cBlue = Convert.ToInt32(htmlColorVal.Substring(4, 2), 16);
                                    int cAlpha = Convert.ToInt32(htmlColorVal.Substring(6, 2), 16);

                                    defaultBackColor = Color.FromArgb(cRed, cGreen, cBlue, cAlpha);
                                }

                                String cellType = CellContent.TYPE_VALUE;

                                bool bWrite = true;
                                // Unlike the interop reader, this one always makes formula cells
                                // read-only, whatever shtType is.
                                if (cellFmla != null && cellFmla.Length > 0 && !cellFmla.Equals(value))
                                {
                                    cellType = CellContent.TYPE_FORMULA;
                                    bWrite = false;
                                }

                                double val = 0;
                                if (value.Length > 0 && !double.TryParse(value, out val))
                                {
                                    bWrite = false;
                                }

                                CellContent cellContent = new CellContent(r, c, value, cellType);
                                cellContent.SetCellBackColor(defaultBackColor);
                                cellContent.setCellTextColor(defaultFontColor);
                                cellContent.Format = numFormat;
                                cellContent.isWritable = bWrite;

                                if (cellType.Equals(CellContent.TYPE_FORMULA))
                                {
                                    cellContent.AddDescription(cellFmla);
                                }
                                else
                                {
                                    cellContent.AddDescription(value);
                                }

                                // Each side's border colour and style are copied into a separate
                                // definition.
                                EppXlsBorderStyle borderTop = xlsSht.GetCellBorderTop(r, c);
                                cellContent.BorderTop = new XlsBorderDef(borderTop.ColorRgb, borderTop.Style);
                                EppXlsBorderStyle borderBottom = xlsSht.GetCellBorderBottom(r, c);
                                cellContent.BorderBottom = new XlsBorderDef(borderBottom.ColorRgb, borderBottom.Style);
                                EppXlsBorderStyle borderLeft = xlsSht.GetCellBorderLeft(r, c);
                                cellContent.BorderLeft = new XlsBorderDef(borderLeft.ColorRgb, borderLeft.Style);
                                EppXlsBorderStyle borderRight = xlsSht.GetCellBorderRight(r, c);
                                cellContent.BorderRight = new XlsBorderDef(borderRight.ColorRgb, borderRight.Style);

                                //Font
                                EppXlsFont fontDef = xlsSht.GetCellFont(r, c);
                                FontDef cellFont = new FontDef();
                                cellFont.Name = fontDef.Name;
                                cellFont.Size = fontDef.Size;
                                cellFont.Bold = fontDef.Bold;
                                cellFont.Italic = fontDef.Italic;
                                cellContent.Font = cellFont;

                                sheetContent.AddCellContent(cellContent);
                            }

                        }

                    }
                    catch (Exception ex)
                    {
                        String errstr = ex.Message;
                    }
                }
            }

            sw.Stop();
            errMsg = "ReadFromSheet>>>" + shtName + ": Cell処理時間=" + sw.ElapsedMilliseconds / 1000 + "秒";
            Console.WriteLine(errMsg);

            sw = new Stopwatch();
            sw.Start(); // stop再びスタートさせると最後から計算し直し

            return sheetContent;
        }


        /// <summary>
        /// チェックボックス情報作成
        /// </summary>
        /// <param name="ck">チェックボックスオブジェクト</param>
        /// <param name="rowNo">行番号</param>
        /// <param name="colNo">列番号</param>
        /// <param name="id">ID</param>
        /// <returns>CellContent</returns>
        private static CellContent CreateCheckbox(Microsoft.Vbe.Interop.Forms.CheckBox ck, int rowNo, int colNo, String id)
        {
            // The value text is the control's Value as given, and the caption becomes the
            // description.
            CellContent cellContent = new CellContent(rowNo, colNo, ck.Value.ToString(), CellContent.TYPE_CHECKBOX);
            // 説明
            cellContent.AddDescription(ck.Caption);
            // チェックボックスのID
            cellContent.CellId = id;
            return cellContent;
        }

        /// <summary>
        /// コンボボックス情報作成
        /// </summary>
        /// <param name="co">コンボボックスオブジェクト</param>
        /// <param name="rowNo">行番号</param>
        /// <param name="colNo">列番号</param>
        /// <param name="id">ID</param>
        /// <returns>CellContent</returns>
        private static CellContent CreateComboBox(Microsoft.Vbe.Interop.Forms.ComboBox co, int rowNo, int colNo, String id)
        {
            // ListIndex is negative when nothing is selected; that case is stored as 0, the first
            // entry.
            int selectNo = co.ListIndex;
            if (selectNo < 0)
            {
                selectNo = 0;
            }
            CellContent cellContent = new CellContent(rowNo, colNo, selectNo.ToString(), CellContent.TYPE_COMBBOX);

            //説明・ドロップダウン内容
            for (int i = 0; i < co.ListCount; i++)
            {

                cellContent.AddDescription(co.get_List(i));
            }

            // コンボボックスのID
            cellContent.CellId = id;
            return cellContent;
        }


        public static void SetToSheet(ExcelApp xlsApp, List<CellContent> cellsContent)
        {
        }

    }
}
