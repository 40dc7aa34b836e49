/*
 * Holds the state the settings page loads and saves: the chosen measurement system and the user
 * with their height and weighings.
 */
namespace BmiTracker
{
    public class AppState
    {
        #region Public Enumerations

        public enum MeasurementSystemType
        {
            Metric,
            ImperialStones,
            ImperialPounds
        }

        #endregion

        #region Private Fields

        /// <summary>
        /// Defaults to Metric, the enum's zero value, until a page sets it.
        /// </summary>
        MeasurementSystemType _measurementSystem;

        #endregion

        #region Public Properties

        public MeasurementSystemType MeasurementSystem
        {
            get { return _measurementSystem; }
            set { _measurementSystem = value; }
        }

        public User User
        {
            get { return _user; }
            set { _user = value; }
        }

        #endregion

        #region Private Fields

        /// <summary>
        /// Created up front, so a new AppState always has a non-null User.
        /// </summary>
        User _user = new User();

        #endregion
    }
}
