/*
 * Keeps the user's height in both metres and inches, together with their list of weighings. Each
 * height setter rounds its input and recomputes the other unit.
 */
using System;
using System.Collections.Generic;

namespace BmiTracker
{
    public class User
    {
        #region Private Fields

        decimal _heightMetres;

        decimal _heightInches;

        #endregion

        #region Public Fields

        public decimal HeightMetres
        {
            get { return _heightMetres; }
            // Metres are kept to 3 decimal places and inches to 1. The other unit is converted
            // from the unrounded input and then rounded on its own.
            set { _heightMetres = Math.Round(value, 3); _heightInches = Math.Round(UnitConvert.ToInchesFromMetres(value), 1); }
        }

        public decimal HeightInches
        {
            get { return _heightInches; }
            set { _heightInches = Math.Round(value, 1); _heightMetres = Math.Round(UnitConvert.ToMetresFromInches(value), 3); }
        }

        #endregion

        #region Public Fields

        public List<Weighing> Weighings = new List<Weighing>();

        #endregion
    }
}
