/*
 * Checks BMI results against hand-worked figures: one metric and one imperial case, then a theory
 * that tests each category edge by comparing the classification with that band's phrase text.
 */
using System;
using BmiTracker;
using BmiTracker.Language;
using Xunit;

public class BmiTests
{
    [Fact]
    public void BmiFromMetricAndImperialFiguresHasPrimeAndCategory()
    {
        // 81 / (1.80 × 1.80) = 81 / 3.24 = 25 exactly, which sits on the lower edge of the 25–30
        // band and gives a prime of 1.
        decimal metric = BMI.Calculate(1.80m, 81m);
        Assert.Equal(25m, metric);
        Assert.Equal(1m, BMI.CalculatePrime(metric));
        Assert.Equal(new Helper().GetText(Helper.Phrase.BMI_GE25_LT30), BMI.GetClassification(metric));

        decimal imperial = BMI.CalculateImperial(70m, 150m);
        // 703 × 150 / 70² = 21.5204…, so rounding to two places keeps the check free of trailing
        // digits.
        Assert.Equal(21.52m, Math.Round(imperial, 2));
        Assert.Equal(new Helper().GetText(Helper.Phrase.BMI_GE185_LT25), BMI.GetClassification(imperial));
    }

    [Theory]
    [InlineData(15.99, nameof(Helper.Phrase.BMI_LT16))]
    [InlineData(16, nameof(Helper.Phrase.BMI_GE16_LT17))]
    [InlineData(16.99, nameof(Helper.Phrase.BMI_GE16_LT17))]
    [InlineData(17, nameof(Helper.Phrase.BMI_GE17_LT185))]
    [InlineData(18.49, nameof(Helper.Phrase.BMI_GE17_LT185))]
    [InlineData(18.5, nameof(Helper.Phrase.BMI_GE185_LT25))]
    [InlineData(24.99, nameof(Helper.Phrase.BMI_GE185_LT25))]
    [InlineData(25, nameof(Helper.Phrase.BMI_GE25_LT30))]
    [InlineData(29.99, nameof(Helper.Phrase.BMI_GE25_LT30))]
    [InlineData(30, nameof(Helper.Phrase.BMI_GE30_LT35))]
    [InlineData(34.99, nameof(Helper.Phrase.BMI_GE30_LT35))]
    [InlineData(35, nameof(Helper.Phrase.BMI_GE35_LT40))]
    [InlineData(39.99, nameof(Helper.Phrase.BMI_GE35_LT40))]
    [InlineData(40, nameof(Helper.Phrase.BMI_GE40))]
    public void CategoryChangesAtEachBoundary(double bmi, string phrase)
    {
        // InlineData cannot hold decimals, so each BMI arrives as a double and is cast here; each
        // band is probed at its lower edge and 0.01 below it.
        Assert.Equal(new Helper().GetText(Enum.Parse<Helper.Phrase>(phrase)), BMI.GetClassification((decimal)bmi));
    }
}
