/*
 * Computes body mass index from metric or imperial inputs, scales it against an upper limit, and
 * maps it to a localised weight category through one shared static Helper.
 */
using BmiTracker.Language;

namespace BmiTracker
{
    class BMI
    {
        #region Private Fields

        static Helper _lang = new Helper();
        
        #endregion
        
        #region Public Methods

        /// <summary>
        /// Divides kilograms by metres squared. For example, 81 kg at 1.80 m gives 81 / 3.24 = 25.
        /// A zero height throws DivideByZeroException, as decimal division does.
        /// </summary>
        public static decimal Calculate(decimal heightMetres, decimal massKilograms)
        {
            return massKilograms / (heightMetres * heightMetres);
        }

        public static decimal CalculateImperial(decimal heightInches, decimal massPounds)
        {
            return Calculate(UnitConvert.ToMetresFromInches(heightInches), UnitConvert.ToKilogramsFromPounds(massPounds));
        }

        public static decimal CalculatePrime(decimal bmi)
        {
            // Uses a default upper limit of 25, so a BMI of 20 gives 0.8 and a BMI of 25 gives
            // exactly 1.
            return CalculatePrime(bmi, 25);
        }

        public static decimal CalculatePrime(decimal bmi, decimal upperLimit)
        {
            return bmi / upperLimit;
        }

        public static string GetClassification(decimal bmi)
        {
            // Each band's lower bound is inclusive and its upper bound exclusive. For example,
            // 18.5 lands in BMI_GE185_LT25, 30 lands in BMI_GE30_LT35, and anything from 40 up
            // falls through to BMI_GE40.
            if (bmi < 16)
                return _lang.GetText(Language.Helper.Phrase.BMI_LT16);
            else if (bmi >= 16 && bmi < 17)
                return _lang.GetText(Language.Helper.Phrase.BMI_GE16_LT17);
            else if (bmi >= 17 && bmi < 18.5m)
                return _lang.GetText(Language.Helper.Phrase.BMI_GE17_LT185);
            else if (bmi >= 18.5m && bmi < 25)
                return _lang.GetText(Language.Helper.Phrase.BMI_GE185_LT25);
            else if (bmi >= 25 && bmi < 30)
                return _lang.GetText(Language.Helper.Phrase.BMI_GE25_LT30);
            else if (bmi >= 30 & bmi < 35)
                return _lang.GetText(Language.Helper.Phrase.BMI_GE30_LT35);
            else if (bmi >= 35 & bmi < 40)
                return _lang.GetText(Language.Helper.Phrase.BMI_GE35_LT40);

            return _lang.GetText(Language.Helper.Phrase.BMI_GE40);
        }

        #endregion
    }
}
