/*
 * Checks unit conversions: 70 × 0.0254 = 1.778 metres and 150 × 0.45359237 = 68.0388555 kilograms.
 */
using BmiTracker;
using Xunit;

public class UnitTests
{
    [Fact]
    public void HeightInInchesReadsInMetresAndWeightInPoundsReadsInKilograms()
    {
        var user = new User();
        user.HeightInches = 70m;
        Assert.Equal(1.778m, user.HeightMetres);

        var weighing = new Weighing();
        weighing.WeightPounds = 150m;
        Assert.Equal(68.0388555m, weighing.WeightKilograms);
    }
}
