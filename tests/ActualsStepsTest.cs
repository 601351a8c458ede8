using System.Collections.Generic;
using MelbeNor.app;
using MelbeNor.beans;
using Xunit;

namespace MelbeNor.Tests
{
    /// <summary>実績データ処理（入力シート・組替・固変・修正・調整）を、画面が呼ぶとおりにアプリクラスで行う</summary>
    public class ActualsStepsTest
    {
        [Fact]
        public void ActualsEnteredOnTheInputSheetAreStoredPerPeriod()
        {
            TestEnv.Setup();
            TestData.NewProjectWithActuals("PJ", "2011/03", "2012/03");

            PeriodsData periods = TestEnv.App<ProjectApp>().GetPeriodList("PJ");
            Assert.Equal(new List<string> { "2011/03", "2012/03" }, periods.GetPeriodList());
            Assert.Equal("inputed", TestEnv.App<MainFrmApp>().GetProjectStatus("PJ"));
        }
    }
}
