/*
 * Turns the dependent parameter's values into period-on-period rates and writes one value per
 * column, starting at column 5 of its parameter-sheet row. The first value is compared with a base
 * read from row 96 of the SHEET_NORMAL_EARNING sheet, at the column GetLastPiCol returns. Each
 * later value is compared with the value before it.
 */
using System.Collections.Generic;
using MelbeNor.beans;
using MelbeNor.constant;

namespace MelbeNor.estAction.checkBoxActions
{
    /// <summary>
    /// 標準整備シートの従属させる売上金額が変更された場合の
    /// 経常利益率、事業付加価値率を算出する。
    /// </summary>
    internal class CheckBox2CheckAction : BaseCheckAction
    {
        public override void Execute(string chkboxName)
        {
            //標準整備シートの売上金額を取得する
              Microsoft.Office.Interop.Excel.Worksheet sheet = _xlsApp.GetSheet(SheetConst.SHEET_NORMAL_EARNING);
              int col = GetLastPiCol(sheet, 4, 5);
              //行は96固定
              double baseValue = sheet.Cells[96, col].Value;

              //従属させるパラメタシートの取得
              MelbeNor.beans.A6Param param = _a6ParamSet.GetParamByCheckBoxName(chkboxName);
              List<double> paramValues = GetParamValue(param);

              //パラメタシートの出力行
              Microsoft.Office.Interop.Excel.Worksheet paramSheet = _xlsApp.GetSheet(SheetConst.SHEET_PARAM_ORG);
              int outputRow = GetRowNoByA6No(param.A6No);
              for(int i=0;i<paramValues.Count;i++){
                  // A zero denominator leaves this at 0 rather than dividing.
                  double calVal = 0;
                  if (i == 0)
                  {
                      //基準年
                      if(baseValue != 0){
                          // Example: base 100 and first value 110 give (110-100)/100 = 0.1 in
                          // column 5.
                          calVal = (paramValues[i] - baseValue )/ baseValue;
                      }
                  }else{
                      //標準整備年
                      if (paramValues[i-1] != 0)
                      {
                          // Example: values 110 then 121 give (121-110)/110 = 0.1 in column 6.
                          calVal = (paramValues[i] - paramValues[i - 1]) / paramValues[i - 1];
                      }
                  }
                  paramSheet.Cells[outputRow, 5 + i].Value = calVal; 
              }
        }
    }
}
