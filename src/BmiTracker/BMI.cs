/*
 * Computes body mass index from a height and a weight, derives BMI Prime from it, and maps a BMI
 * to a text category by testing it against a fixed series of ranges held in nested static classes.
 * The main page passes metres and kilograms to Calculate and feeds its result to the other two
 * methods.
 */
namespace BmiTracker
{
    public static class BMI
    {
        /// <summary>
        /// Divides weight by height squared, e.g. 99.75 / (1.95 × 1.95) = 99.75 / 3.8025 ≈ 26.23. A
        /// zero height returns 0 instead of letting decimal division throw DivideByZeroException,
        /// and that 0 then classifies as the lowest category.
        /// </summary>
        public static decimal Calculate(decimal height, decimal weight)
        {
            if (height == 0M) { return 0M; }
            decimal bmi = weight / (height * height);
            return bmi;
        }

        /// <summary>
        /// Gives the ratio to the top of the healthy band, so 26.23 gives about 1.05, and any value
        /// above 1 lies past that band.
        /// </summary>
        public static decimal CalculatePrime(decimal bmi)
        {
            // 25 defines upper limit of healthy BMI
            return bmi / 25.0M;
        }

        /// <summary>
        /// Tests the ranges from lowest to highest and returns the first whose inclusive bounds
        /// hold, so a shared edge such as 16.0 goes to the lower category. A value below 0, or one
        /// between a Maximum and the next Minimum such as 24.99995, matches none and returns
        /// Unknown's text.
        /// </summary>
        public static string GetClassification(decimal bmi)
        {
            if ((bmi >= ClassificationDefinitions.Underweight1.Minimum) && 
                (bmi <= ClassificationDefinitions.Underweight1.Maximum))
            {
                return ClassificationDefinitions.Underweight1.Description;
            }
            if ((bmi >= ClassificationDefinitions.Underweight2.Minimum) && 
                (bmi <= ClassificationDefinitions.Underweight2.Maximum))
            {
                return ClassificationDefinitions.Underweight2.Description;
            }
            if ((bmi >= ClassificationDefinitions.Underweight3.Minimum) && 
                (bmi <= ClassificationDefinitions.Underweight3.Maximum))
            {
                return ClassificationDefinitions.Underweight3.Description;
            }
            if ((bmi >= ClassificationDefinitions.Normal.Minimum) && 
                (bmi <= ClassificationDefinitions.Normal.Maximum))
            {
                return ClassificationDefinitions.Normal.Description;
            }
            if ((bmi >= ClassificationDefinitions.Overweight1.Minimum) && 
                (bmi <= ClassificationDefinitions.Overweight1.Maximum))
            {
                return ClassificationDefinitions.Overweight1.Description;
            }
            if ((bmi >= ClassificationDefinitions.Overweight2.Minimum) && 
                (bmi <= ClassificationDefinitions.Overweight2.Maximum))
            {
                return ClassificationDefinitions.Overweight2.Description;
            }
            if ((bmi >= ClassificationDefinitions.Overweight3.Minimum) && 
                (bmi <= ClassificationDefinitions.Overweight3.Maximum))
            {
                return ClassificationDefinitions.Overweight3.Description;
            }
            // The top band has no upper test, and its Maximum of decimal.MaxValue is never read
            // here.
            if (bmi >= ClassificationDefinitions.Overweight4.Minimum)
            {
                return ClassificationDefinitions.Overweight4.Description;
            }

            return ClassificationDefinitions.Unknown.Description;
        }

        /// <summary>
        /// The bounds are public static fields that are read on every call, so changing one at run
        /// time changes all later classifications. The category table on the main page is written
        /// separately and does not follow these values.
        /// </summary>
        public static class ClassificationDefinitions
        {
            public static class Underweight1
            {
                public static decimal Minimum = 0.0M, Maximum = 16.0M;
                public static string Description = "Severely underweight";
            }
            public static class Underweight2
            {
                public static decimal Minimum = 16.0M, Maximum = 17.0M;
                public static string Description = "Moderately underweight";
            }
            public static class Underweight3
            {
                public static decimal Minimum = 17.0M, Maximum = 18.4999M;
                public static string Description = "Slightly underweight";
            }
            public static class Normal
            {
                public static decimal Minimum = 18.5M, Maximum = 24.9999M;
                public static string Description = "Healthy weight";
            }
            public static class Overweight1
            {
                public static decimal Minimum = 25.0M, Maximum = 29.9999M;
                public static string Description = "Overweight";
            }
            public static class Overweight2
            {
                public static decimal Minimum = 30.0M, Maximum = 34.9999M;
                public static string Description = "Class I obesity";
            }
            public static class Overweight3
            {
                public static decimal Minimum = 35.0M, Maximum = 39.9999M;
                public static string Description = "Class II obesity";
            }
            public static class Overweight4
            {
                public static decimal Minimum = 40.0M, Maximum = decimal.MaxValue;
                public static string Description = "Class III obesity";
            }
            public static class Unknown
            {
                public static string Description = "Unknown";
            }
        }
    }
}
