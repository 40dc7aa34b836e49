/*
 * Converts lengths between inches and metres and weights between pounds and kilograms in decimal,
 * using the exact defined factors; for example, 70 inches times 0.0254 gives 1.778 metres.
 */
namespace BmiTracker
{
    internal static class UnitConvert
    {
        public static decimal ToMetresFromInches(decimal inches)
        {
            return inches * .0254m;
        }

        public static decimal ToInchesFromMetres(decimal metres)
        {
            return metres / .0254m;
        }

        public static decimal ToKilogramsFromPounds(decimal pounds)
        {
            return pounds * .45359237m;
        }

        public static decimal ToPoundsFromKilograms(decimal kilograms)
        {
            return kilograms / .45359237m;
        }
    }
}
