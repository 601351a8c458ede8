/*
 * Checks the random-number generators that GeneratorFactory builds from distribution parameters.
 * Normal draws must keep to their lower and upper limits, triangle draws must stay in their range,
 * and the average of 4000 draws from each distribution must land near its theoretical mean. The
 * draws come from R, so the constructor copies PATH into Path before each test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelbeNor.beans.mc;
using MelbeNor.helper.mc;
using Xunit;

namespace MelbeNor.Tests
{
    /// <summary>モンテカルロの乱数：Rで引いた値に生成クラスが加える処理と、各分布の平均</summary>
    public class McGeneratorTest
    {
        public McGeneratorTest()
        {
            // RSysは環境変数Pathに追記する（起動コマンドと同じ）
            Environment.SetEnvironmentVariable("Path", Environment.GetEnvironmentVariable("PATH"));
        }

        [Fact]
        public void NormalGeneratorKeepsValuesOnItsLimits()
        {
            ParamNormalDistri param = new ParamNormalDistri(5, 0);
            param.LowerLimit = 5;
            param.UpperLimit = 5;
            // With both limits at the mean of 5 and a standard deviation of 0, every draw equals 5
            // and is kept, so three requested values give three fives.
            Assert.Equal(new double[] { 5, 5, 5 }, GeneratorFactory.getGeneratorInstance(param).getDataList(3));

            param = new ParamNormalDistri(0, 1);
            param.LowerLimit = -0.5;
            param.UpperLimit = 0.5;
            double[] kept = GeneratorFactory.getGeneratorInstance(param).getDataList(2000);
            // Draws outside ±0.5 are dropped, not drawn again, so about 38% of 2000 standard
            // normal draws survive (about 766); the range 600 to 930 leaves room for chance.
            Assert.InRange(kept.Length, 600, 930);
            Assert.All(kept, v => Assert.InRange(v, -0.5, 0.5));
        }

        [Fact]
        public void TriangleGeneratorStaysWithinItsRange()
        {
            double[] values = GeneratorFactory.getGeneratorInstance(new ParamTriangleDistri(0, 10, 2)).getDataList(4000);
            Assert.Equal(4000, values.Length);
            Assert.All(values, v => Assert.InRange(v, 0, 10));
            // The third argument is the mode, so the mean is (0 + 10 + 2) / 3 = 4.
            Assert.InRange(values.Average(), 3.8, 4.2);
        }

        public static IEnumerable<object[]> Distributions()
        {
            // The expected means are: normal 5; uniform over -1 to 3, whose midpoint is 1; Poisson
            // with λ 4, mean 4; exponential with rate 0.5, mean 1/0.5 = 2; yes/no with 0.3, whose
            // share of ones is 0.3.
            yield return new object[] { new ParamNormalDistri(5, 2), 5.0, 0.15 };
            yield return new object[] { new ParamUnifyDistri(-1, 3), 1.0, 0.1 };
            yield return new object[] { new ParamPoisDistri(4), 4.0, 0.15 };
            yield return new object[] { new ParamExpDistri(0.5), 2.0, 0.15 };
            yield return new object[] { new ParamYesNoDistri(0.3), 0.3, 0.04 };
        }

        [Theory]
        [MemberData(nameof(Distributions))]
        public void DrawsHaveTheDistributionsMean(IfParamDistri param, double mean, double tolerance)
        {
            double[] values = GeneratorFactory.getGeneratorInstance(param).getDataList(4000);
            Assert.Equal(4000, values.Length);
            Assert.InRange(values.Average(), mean - tolerance, mean + tolerance);
        }
    }
}
