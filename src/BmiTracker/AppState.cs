/*
 * Holds the state saved between runs: the user, with their height and weighings, and the chosen
 * unit system, which is kept as an integer so the JSON contract stores a plain number.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace BmiTracker
{
    [DataContract]
    public class AppState
    {
        public enum MeasurementSystemType { ImperialStones, ImperialPounds, Metric }

        public AppState()
        {
            User = new User();
            User.Weighings = new List<Weighing>();
            User.HeightMetres = 1;
            User.HeightInches = 40;
        }
    
        #region User

        [DataMember]
        public User User { get; private set; }

        #endregion

        #region MeasurementSystem

        /// <summary>
        /// Stores the enum's ordinal (ImperialStones 0, ImperialPounds 1, Metric 2), so reordering
        /// the enum changes what saved files mean.
        /// </summary>
        [DataMember]
        private int _measurementSystemId;

        public MeasurementSystemType MeasurementSystem
        {
            get { return (MeasurementSystemType)this._measurementSystemId; }
            set { this._measurementSystemId = (int)value; }
        }

        #endregion
    }
}
