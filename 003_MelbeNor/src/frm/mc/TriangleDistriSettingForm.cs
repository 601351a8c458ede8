/*
 * Shows a modal dialog for the triangle distribution's minimum, maximum, most likely value and
 * optional range limits, pre-filled from an existing parameter. The OK handler validates the text
 * boxes, then builds a ParamTriangleDistri and closes. Callers call ShowDialog(param) and then
 * read getParameter().
 */
using System;
using System.Windows.Forms;
using MelbeNor.beans.mc;
using MelbeNor.constant;
using MelbeNor.utils;

namespace MelbeNor.frm.mc
{
    public partial class TriangleDistriSettingForm : Form
    {
        /// <summary>
        /// Stays null until OK passes every check; Cancel resets it to null.
        /// </summary>
        private ParamTriangleDistri _param = null;

        public TriangleDistriSettingForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns null after Cancel, or if the dialog closed before a successful OK.
        /// </summary>
        public ParamTriangleDistri getParameter()
        {
            return _param;
        }

        public void ShowDialog(IfParamDistri param)
        {
            // Only a triangle-type parameter pre-fills the boxes, each formatted to two decimals;
            // other types or null leave the boxes as they are.
            if (param!=null && param.getDistriType().Equals(DistriType.TRIANGLE))
            {
                ParamTriangleDistri triangleDistri = (ParamTriangleDistri) param;
                txtMaxVal.Text = triangleDistri.MaxValue.ToString("0.00");
                txtMinVal.Text = triangleDistri.MinValue.ToString("0.00");
                txtMaxLikelihood.Text = triangleDistri.MaxLikelihood.ToString("0.00");
                txtLowerLmt.Text = triangleDistri.LowerLimit.ToString("0.00");
                txtUpperLmt.Text = triangleDistri.UpperLimit.ToString("0.00");
            }
            // Blocks until the form closes, so getParameter can be read right after this returns.
            this.ShowDialog();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            _param = null;
            this.Close();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            //入力チェック
            String inputError = InputChecker.checkRequiredInput(txtMaxVal.Text, lblMaxVal.Text);
            inputError += InputChecker.checkNumericalInput(txtMaxVal.Text, lblMaxVal.Text);
            inputError += InputChecker.checkRequiredInput(txtMinVal.Text, lblMinVal.Text);
            inputError += InputChecker.checkNumericalInput(txtMinVal.Text, lblMinVal.Text);
            inputError += InputChecker.checkRequiredInput(txtMaxLikelihood.Text, lblMaxLikelihood.Text);
            inputError += InputChecker.checkNumericalInput(txtMaxLikelihood.Text, lblMaxLikelihood.Text);
            // The range boxes are optional, so a blank one skips the numeric check instead of
            // reporting an error.
            if (!txtUpperLmt.Text.Trim().Equals(""))
            {
                inputError += InputChecker.checkNumericalInput(txtUpperLmt.Text, lblUpperLmt.Text);
            }
            if (!txtLowerLmt.Text.Trim().Equals(""))
            {
                inputError += InputChecker.checkNumericalInput(txtLowerLmt.Text, lblLowerLmt.Text);
            }
            if (!inputError.Equals(""))
            {
                MessageBox.Show(inputError);
                return;
            }

            //値の取り出し
            double maxVal = double.Parse(txtMaxVal.Text);
            double minVal = double.Parse(txtMinVal.Text);
            double maxLiklihood = double.Parse(txtMaxLikelihood.Text);
            // The names are crossed: lowerLimit holds the upper-limit box and upperLimit holds the
            // lower-limit box, and the assignments at the end swap them back.
            double lowerLimit = 0.0;
            if (!txtUpperLmt.Text.Trim().Equals(""))
            {
                lowerLimit = double.Parse(txtUpperLmt.Text);
            }
            double upperLimit = 0.0;
            if (!txtLowerLmt.Text.Trim().Equals(""))
            {
                upperLimit = double.Parse(txtLowerLmt.Text);
            }

            //値の整合性チェック
            inputError = "";
            // Equal minimum and maximum are rejected, while a most likely value equal to either
            // end passes the next check.
            if (minVal>=maxVal)
            {
                inputError = "最小値に最大値より小さい値を入力してください。\n";
            }
            if (minVal>maxLiklihood || maxVal<maxLiklihood)
            {
                inputError += "最尤値に最大値と最小値の間の数値を入力してください。\n";
            }
            if (!txtUpperLmt.Text.Trim().Equals(""))
            {
                if (lowerLimit < minVal)
                {
                    inputError += "範囲最大値に最小値より大きい値を入力してください。\n";
                }
            }
            else
            {
                // A blank upper-limit box defaults to the maximum.
                lowerLimit = maxVal;
            }
            if(!txtLowerLmt.Text.Trim().Equals(""))
            {
                if(upperLimit > maxVal)
                {
                    inputError += "範囲最小値に最大値より小さい値を入力してください。\n";
                }
            }
            else
            {
                // A blank lower-limit box defaults to the minimum. For example, min 1, max 5, most
                // likely 3 with both boxes blank gives range 1 to 5, and 1 >= 5 is false, so it
                // passes.
                upperLimit = minVal;
            }
            // Runs even with defaulted limits, but those fail only when the minimum is not below
            // the maximum, which is already reported.
            if (upperLimit >= lowerLimit)
            {
                inputError += "範囲最大値に範囲最小値より大きい値を入力してください。";
            }
            if (!inputError.Equals(""))
            {
                MessageBox.Show(inputError);
                return;
            }

            _param = new ParamTriangleDistri(minVal, maxVal, maxLiklihood);
            // Puts the lower-limit box value into LowerLimit and the upper-limit box value into
            // UpperLimit.
            _param.LowerLimit = upperLimit;
            _param.UpperLimit = lowerLimit;
            this.Close();
        }
    }
}
