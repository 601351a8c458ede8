/*
 * Holds helpers built around the main form. One moves the user to the individual-plan input sheet,
 * shows a hint and queues a checkbox to fire. The others set the selected position of named combo
 * boxes embedded in the workbook.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MelbeNor.guiComp;
using MelbeNor.beans;
using MelbeNor.frm;

namespace MelbeNor.estAction.cmnProc
{
    public partial class SheetInputUtils
    {
        //private
        private FrmEstMain _pagesFrm;

        public SheetInputUtils(FrmEstMain f)
        {
            _pagesFrm = f;
        }

        public void InputScheduleBySheet(int rowNo, string Title, string hint, string cbName)
        {
            // Passes rowNo - 1 and column 6 to ActivatePage, so rowNo 79 becomes 78.
            _pagesFrm.ActivatePage("6-5 個別計画input", rowNo - 1, 6);

            MessageBox.Show(_pagesFrm, hint);
            // A null, empty or blank name skips queuing, so only the page jump and the message
            // happen.
            if (cbName != null && cbName.Trim().Length > 0)
            {
                _pagesFrm.AddTobeFiredCheckbox(cbName);
            }
        }

        /// <summary>
        /// シート上のコンボボックス（名称cmbId）の選択位置をcmbNoにする
        /// </summary>
        public void SetComboboxSelecting(string cmbId, string cmbNo, ExcelApp xlsApp)
        {
            // Every shape on every worksheet is checked, so each matching ActiveX control gets the
            // index. cmbNo must parse as an integer, or int.Parse throws.
            foreach (Microsoft.Office.Interop.Excel.Worksheet sht in xlsApp.GetActiveBook().Worksheets)
            {
                for (int i = 1; i <= sht.Shapes.Count; i++)
                {
                    dynamic objCtl = sht.Shapes.Item(i).OLEFormat.Object;
                    if (objCtl is Microsoft.Office.Interop.Excel.OLEObject && cmbId.Equals(objCtl.Name))
                    {
                        ((Microsoft.Vbe.Interop.Forms.ComboBox)objCtl.Object).ListIndex = int.Parse(cmbNo);
                    }
                }
            }
        }

        public void SetComboboxSelecting(List<string> cmbIdList, List<string> cmdNoList,  ExcelApp xlsApp) 
        {
            // The loop length follows the index list, so cmbIdList needs at least as many entries.
            for (int i = 0; i < cmdNoList.Count; i++ )
            {
               SetComboboxSelecting(cmbIdList[i], cmdNoList[i], xlsApp);
            }
         }

    }
}
