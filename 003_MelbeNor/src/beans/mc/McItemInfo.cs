/*
 * Binds one worksheet cell, fixed by row and column at construction, and reads or writes it
 * through Excel interop. Writes go through the sheet's Cells each time, while the readers build a
 * one-cell Range on first use and reuse it.
 */
using System;

using Excel = Microsoft.Office.Interop.Excel;


namespace MelbeNor.beans.mc
{
    public class McItemInfo
    {
        // 가변적
        private int _rowNo;
        private int _colNo;

        private Excel.Worksheet _sheet; // 워크시트 상수

        private Excel.Range _valRng; // 변동

        public McItemInfo(Excel.Worksheet sheet, int row, int col)
        {
            _sheet = sheet;
            _rowNo = row;
            _colNo = col;
        }

        public void setCellValue(double val)
        {
            _sheet.Cells[_rowNo, _colNo].Value = val;
        }

        public string getCellValue()
        {
            // The cached Range is shared with getCellValueDouble, and whichever reader runs first
            // creates it.
            if (_valRng == null)
            {
                _valRng = _sheet.Range[_sheet.Cells[_rowNo, _colNo], _sheet.Cells[_rowNo, _colNo]];
            }

            // Value2 returns the raw value with no currency or date conversion. An empty cell
            // gives null, which is returned as null.
            Object objVal = _valRng.Value2;
            string retval = null;
            if (objVal != null)
            {
                retval = objVal.ToString();
            }
            return retval;
        }

        public double getCellValueDouble()
        {
            if (_valRng == null)
            {
                _valRng = _sheet.Range[_sheet.Cells[_rowNo, _colNo], _sheet.Cells[_rowNo, _colNo]];
            }

            double retval = _valRng.Value2;
            return retval;
        }

        public Excel.Worksheet Sheet
        {
            get { return _sheet; }
        }

        public int RowNo
        {
            get { return _rowNo; }
        }

        public int ColNo
        {
            get { return _colNo; }
        }

    } // end of class
} // end of namespace
