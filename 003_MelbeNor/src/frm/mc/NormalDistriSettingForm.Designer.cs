using System;

using MelbeNor.beans.mc;
using MelbeNor.constant;

namespace MelbeNor.frm.mc
{
    public partial class NormalDistriSettingForm : System.Windows.Forms.Form
    {
        private ParamNormalDistri _param;

        public IfParamDistri getParameter()
        {
            return _param;
        }

        public NormalDistriSettingForm()
        {
            this.InitializeComponent();
        }

        #region イベント用メソッド

        public new void ShowDialog(IfParamDistri param)
        {
            // 表示用にもらった引数のパラメータ設定値を書き込む。
            if (param != null && param.getDistriType().Equals(DistriType.NORMAL))
            {
                ParamNormalDistri normalParam = (ParamNormalDistri)param;

                this.txtAvg.Text = normalParam.Avg.ToString("0.00");
                this.txtStdDev.Text = normalParam.Dev.ToString("0.00");

                if (normalParam.IsLowerLimitSet)
                {
                    this.txtLowLmt.Text = normalParam.LowerLimit.ToString("0.00");
                }
                else
                {
                    this.txtLowLmt.Text = "-∞";
                }

                if (normalParam.IsUpperLimitSet)
                {
                    this.txtUppLmt.Text = normalParam.UpperLimit.ToString("0.00");
                }
                else
                {
                    this.txtUppLmt.Text = "+∞";
                }
            }

            // 親クラスのメソッドを実行する。
            base.ShowDialog();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this._param = null;
            this.Close();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                double avg = Double.Parse(this.txtAvg.Text);
                double stdDev = Double.Parse(this.txtStdDev.Text);
                this._param = new ParamNormalDistri(avg, stdDev);

                double upperLmt = 0.0;
                if (Double.TryParse(this.txtUppLmt.Text, out upperLmt))
                {
                    this._param.UpperLimit = upperLmt;
                }

                double lowerLmt = 0.0;
                if (Double.TryParse(this.txtLowLmt.Text, out lowerLmt))
                {
                    this._param.LowerLimit = lowerLmt;
                }

                this.Close();
            }
            catch (Exception)
            {
                System.Windows.Forms.MessageBox.Show("パラメータ欄に数字を入力してください。");
            }
        }

        #endregion
    }
}
