/*
 * Maps a CultureInfo to a single Resource that supplies the UI strings, so callers ask for a
 * Phrase and get text in the chosen language. The culture is set by a constructor or later through
 * CurrentCulture, whose setter picks the Resource; GetText then only forwards to it. Exact en-US
 * gets its own resource, any Spanish culture gets the Spanish one, and every other culture falls
 * back to the en-GB resource.
 */
using System;
using System.Globalization;
using System.Threading;

namespace BmiTracker.Language
{
    class Helper
    {
        /// <summary>
        /// Each language subclass returns the text for a Phrase, so adding a Phrase member needs
        /// handling in every subclass.
        /// </summary>
        public abstract class Resource
        {
            public abstract string GetText(Phrase phrase);
        }

        public enum Phrase
        {
            APP_TITLE,
            APP_TITLE_TRIAL,
            BUY_APP,
            TRIAL_DESCRIPTION,
            BMI,
            BMI_PRIME,
            ABOUT,
            REVIEW,
            VERSION,
            SETUP_DESCRIPTION,
            SETUP,
            SETTINGS,
            SETTINGS_SHORT,
            HEIGHT,
            WEIGHT,
            WEIGHT_DESCRIPTION,
            ADD,
            LAST_ENTRY,
            OVERWRITE_DATA_FOR_THIS_DATE,
            DATE,
            HISTORY,
            DELETE_DESCRIPTION,
            GRAPH,
            CATEGORY_TITLE,
            CATEGORY,
            NOT_ENOUGH_DATA_TO_SHOW_GRAPH,
            CALCULATOR,
            OK,
            SAVE,
            DELETE,
            CANCEL,
            UNITS,
            UNITS_METRIC,
            UNITS_POUNDS,
            UNITS_POUND_SHORT,
            UNITS_POUNDS_SHORT,
            UNITS_STONES,
            UNITS_STONES_SHORT,
            UNITS_KILOGRAMS,
            UNITS_KILOGRAMS_SHORT,
            UNITS_METRES,
            UNITS_CENTIMETRES,
            UNITS_CENTIMETRES_SHORT,
            UNITS_FEET,
            UNITS_INCHES,
            ARE_YOU_SURE,
            DELETE_ALL_DATA,
            BMI_LT16,
            BMI_GE16_LT17,
            BMI_GE17_LT185,
            BMI_GE185_LT25,
            BMI_GE25_LT30,
            BMI_GE30_LT35,
            BMI_GE35_LT40,
            BMI_GE40,
            STATISTICS
        }

        private CultureInfo _currentCulture;
        private Resource _currentResource;

        public CultureInfo CurrentCulture
        {
            get { return _currentCulture; }
            set
            {
                // The value must not be null, because its Name is read right after it is stored.
                _currentCulture = value;

                // Matched on the full culture name, so only US English lands here; en-AU or en-IE
                // fall through to the en-GB default.
                if (_currentCulture.Name == "en-US")
                {
                    _currentResource = new Resource_enUS();
                    return;
                }

                // Compares only the language part, so es-MX or es-AR get the Spanish resource as
                // well as es-ES.
                if (_currentCulture.TwoLetterISOLanguageName.ToLower() == "es")
                {
                    _currentResource = new Resource_esES();
                    return;
                }

                _currentResource = new Resource_enGB();
            }
        }

        /// <summary>
        /// Takes the culture of the thread that builds the Helper; later changes to that thread's
        /// culture are not picked up unless CurrentCulture is set again.
        /// </summary>
        public Helper()
        {
            CurrentCulture = Thread.CurrentThread.CurrentCulture;
        }

        /// <summary>
        /// The name goes through new CultureInfo, which throws for a name it does not recognise.
        /// </summary>
        public Helper(string culture)
        {
            CurrentCulture = new CultureInfo(culture);
        }

        public Helper(CultureInfo culture)
        {
            CurrentCulture = culture;
        }

        /// <summary>
        /// The resource chosen by the last CurrentCulture assignment decides the text and what
        /// happens for a Phrase it lacks.
        /// </summary>
        public string GetText(Phrase phrase)
        {
            return _currentResource.GetText(phrase);
        }
    }
}
