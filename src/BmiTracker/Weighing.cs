/*
 * A dated weight reading that keeps kilograms and pounds in step: setting either property
 * recomputes the other through UnitConvert. Only WeightKilograms and WeighDate are data members,
 * so the stored JSON holds kilograms, and pounds is rebuilt by the kilogram setter when the object
 * is loaded.
 */
using System;
using System.Runtime.Serialization;

namespace BmiTracker
{
    [DataContract]
    public class Weighing
    {
        private decimal _weightKilograms;
        private decimal _weightPounds;

        [DataMember]
        public decimal WeightKilograms
        {
            get { return _weightKilograms; }
            set
            {
                _weightKilograms = value;
                _weightPounds = UnitConvert.ToPoundsFromKilograms(value);
            }
        }

        /// <summary>
        /// Not serialized. Setting 150 lb stores 68.0388555 kg, and reading this property back
        /// returns the 150 that was set, not a recomputed value.
        /// </summary>
        public decimal WeightPounds
        {
            get { return _weightPounds; }
            set
            {
                _weightPounds = value;
                _weightKilograms = UnitConvert.ToKilogramsFromPounds(value);
            }
        }

        [DataMember]
        public DateTime WeighDate { get; set; }

        public Weighing() { }

        public Weighing(DateTime weighDate, decimal weightKilograms)
        {
            WeighDate = weighDate;
            WeightKilograms = weightKilograms;
        }
    }
}
