/*
 * Checks that phrase texts follow the culture, set either through the current culture or passed to
 * Helper directly, and that an undefined phrase throws.
 */
using System;
using System.Globalization;
using BmiTracker.Language;
using Xunit;

public class LanguageTests
{
    [Theory]
    [InlineData("en-GB", nameof(Helper.Phrase.UNITS_CENTIMETRES), "Centimetres")]
    [InlineData("en-US", nameof(Helper.Phrase.UNITS_CENTIMETRES), "Centimeters")]
    [InlineData("en-US", nameof(Helper.Phrase.UNITS_KILOGRAMS), "Kilograms")]
    [InlineData("es-ES", nameof(Helper.Phrase.UNITS_CENTIMETRES), "Centímetros")]
    [InlineData("es-MX", nameof(Helper.Phrase.UNITS_CENTIMETRES), "Centímetros")]
    [InlineData("fr-FR", nameof(Helper.Phrase.UNITS_CENTIMETRES), "Centimetres")]
    public void TextsAreChosenFromTheCulture(string culture, string phrase, string expected)
    {
        var previous = CultureInfo.CurrentCulture;
        CultureInfo.CurrentCulture = new CultureInfo(culture);
        try
        {
            Assert.Equal(expected, new Helper().GetText(Enum.Parse<Helper.Phrase>(phrase)));
        }
        finally
        {
            // Restored in finally so later code on this thread does not run under the test's
            // culture, even when the assertion fails.
            CultureInfo.CurrentCulture = previous;
        }
    }

    [Theory]
    [InlineData("en-GB")]
    [InlineData("es-ES")]
    public void PhraseNoResourceHoldsThrows(string culture)
    {
        // 999 is cast to Phrase without any check, and Assert.Throws passes only for exactly
        // System.Exception, not a derived type.
        Assert.Throws<Exception>(() => new Helper(culture).GetText((Helper.Phrase)999));
    }
}
