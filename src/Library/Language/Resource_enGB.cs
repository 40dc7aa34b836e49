/*
 * Supplies British English text for the Helper.Phrase values it lists, through one switch in which
 * each case returns a fixed string and an unlisted phrase raises an exception. Resource_enUS
 * derives from this class and reuses these strings for everything except its overrides. A phrase
 * added to Helper.Phrase therefore needs a case here, or lookups for it will throw in both
 * cultures.
 */
using System;

namespace BmiTracker.Language
{
    /// <summary>
    /// Strings are stored in sentence or title case. Callers such as the pages apply ToLower or
    /// ToUpper themselves for button labels and page titles.
    /// </summary>
    class Resource_enGB : Helper.Resource
    {
        #region Resource Members

        /// <summary>
        /// Holds no state, so the result depends only on the phrase passed in.
        /// </summary>
        public override string GetText(Helper.Phrase phrase)
        {
            switch (phrase)
            {
                case Helper.Phrase.APP_TITLE:
                    return "BMI Tracker";

                case Helper.Phrase.APP_TITLE_TRIAL:
                    return "BMI Tracker - Trial Version";

                case Helper.Phrase.BUY_APP:
                    return "buy BMI Tracker";

                case Helper.Phrase.TRIAL_DESCRIPTION:
                    // The \r\n\r\n pair puts a blank line between the two sentences.
                    return "The trial version only allows you to enter 7 weighings.\r\n\r\nWould you like to buy the full version?";

                case Helper.Phrase.BMI:
                    return "BMI";

                case Helper.Phrase.BMI_PRIME:
                    return "BMI Prime";

                case Helper.Phrase.ABOUT:
                    return "About";

                case Helper.Phrase.REVIEW:
                    return "Review";

                // The about page shows this followed by ": " and the major.minor number.
                case Helper.Phrase.VERSION:
                    return "Version";
                                        
                case Helper.Phrase.SETUP_DESCRIPTION:
                    // The \r\n splits the description over two lines.
                    return "Setup application\r\nfor first time use.";

                case Helper.Phrase.SETUP:
                    return "Setup";

                case Helper.Phrase.SETTINGS:
                    return "Settings";

                case Helper.Phrase.SETTINGS_SHORT:
                    // This currently has the same text as SETTINGS, but changing one does not
                    // change the other.
                    return "Settings";

                // SettingsPage uses this as the heading above the height boxes.
                case Helper.Phrase.HEIGHT:
                    return "Height";

                case Helper.Phrase.WEIGHT:
                    return "Weight";

                case Helper.Phrase.WEIGHT_DESCRIPTION:
                    return "Record Weight";

                case Helper.Phrase.ADD:
                    return "Add";

                case Helper.Phrase.LAST_ENTRY:
                    return "Last Entry";

                case Helper.Phrase.OVERWRITE_DATA_FOR_THIS_DATE:
                    return "Existing data for this date will be overwritten.";

                case Helper.Phrase.DATE:
                    return "Date";

                case Helper.Phrase.HISTORY:
                    return "History";

                case Helper.Phrase.DELETE_DESCRIPTION:
                    return "Press and hold a weight to delete it.";

                case Helper.Phrase.GRAPH:
                    return "Graph";

                case Helper.Phrase.CATEGORY_TITLE:
                    return "Categories";

                case Helper.Phrase.CATEGORY:
                    return "Category";

                case Helper.Phrase.NOT_ENOUGH_DATA_TO_SHOW_GRAPH:
                    return "Not enough data entered to show graph.";

                case Helper.Phrase.CALCULATOR:
                    return "Calculator";

                // The pages lower-case this for their application-bar and OK buttons.
                case Helper.Phrase.OK:
                    return "OK";

                case Helper.Phrase.SAVE:
                    return "Save";

                case Helper.Phrase.DELETE:
                    return "Delete";

                case Helper.Phrase.CANCEL:
                    return "Cancel";

                /* Units */
                
                case Helper.Phrase.UNITS:
                    return "Units";

                case Helper.Phrase.UNITS_METRIC:
                    return "Metric";
                
                case Helper.Phrase.UNITS_POUNDS:
                    return "Pounds";
                
                case Helper.Phrase.UNITS_POUND_SHORT:
                    // This is the singular abbreviation; UNITS_POUNDS_SHORT below is the plural
                    // form.
                    return "lb";
                
                case Helper.Phrase.UNITS_POUNDS_SHORT:
                    return "lbs";
                
                case Helper.Phrase.UNITS_STONES:
                    return "Stones";
                
                case Helper.Phrase.UNITS_STONES_SHORT:
                    return "st";
                
                case Helper.Phrase.UNITS_KILOGRAMS:
                    return "Kilograms";

                case Helper.Phrase.UNITS_KILOGRAMS_SHORT:
                    return "kg";

                // Resource_enUS overrides this phrase and UNITS_CENTIMETRES with the "-er"
                // spellings. All other strings are shared by both cultures.
                case Helper.Phrase.UNITS_METRES:
                    return "Metres";

                case Helper.Phrase.UNITS_CENTIMETRES:
                    return "Centimetres";

                case Helper.Phrase.UNITS_CENTIMETRES_SHORT:
                    return "cm";

                // UNITS_FEET and UNITS_INCHES label the two height boxes, lower-cased, in both
                // imperial modes.
                case Helper.Phrase.UNITS_FEET:
                    return "Feet";

                case Helper.Phrase.UNITS_INCHES:
                    return "Inches";
                
                /* Misc. */
                
                case Helper.Phrase.ARE_YOU_SURE:
                    // ARE_YOU_SURE and DELETE_ALL_DATA become the caption and body of
                    // SettingsPage's confirmation before the stored data is deleted.
                    return "Are you sure?";

                case Helper.Phrase.DELETE_ALL_DATA:
                    return "We're about to delete all of the data for this application.";

                /* BMI Classifications */

                case Helper.Phrase.BMI_LT16:
                    // These texts follow the bands in BMI.GetClassification, and each phrase name
                    // encodes its range. For example, GE185_LT25 covers 18.5 up to but not
                    // including 25.
                    return "Severe thinness";

                case Helper.Phrase.BMI_GE16_LT17:
                    return "Moderate thinness";

                case Helper.Phrase.BMI_GE17_LT185:
                    return "Mild thinness";

                case Helper.Phrase.BMI_GE185_LT25:
                    return "Normal";

                case Helper.Phrase.BMI_GE25_LT30:
                    return "Overweight";

                case Helper.Phrase.BMI_GE30_LT35:
                    return "Obese Class I";

                case Helper.Phrase.BMI_GE35_LT40:
                    return "Obese Class II";

                case Helper.Phrase.BMI_GE40:
                    return "Obese Class III";

                /* Statistics */

                case Helper.Phrase.STATISTICS:
                    return "Statistics";

                default:
                    // An unmatched phrase throws a plain Exception carrying the enum name, so a
                    // missing case shows up at the first lookup instead of as blank text.
                    throw new Exception("Phrase not found: " + phrase);

            }
        }

        #endregion
    }
}
