/*
 * US English overrides the two metric length spellings and passes every other phrase to
 * Resource_enGB, including the exception for unknown phrases.
 */
namespace BmiTracker.Language
{
    class Resource_enUS : Resource_enGB
    {
        #region Resource Members

        public override string GetText(Helper.Phrase phrase)
        {
            switch (phrase)
            {
                case Helper.Phrase.UNITS_METRES:
                    return "Meters";

                case Helper.Phrase.UNITS_CENTIMETRES:
                    return "Centimeters";

                default:
                    return base.GetText(phrase);

            }
        }

        #endregion
    }
}
