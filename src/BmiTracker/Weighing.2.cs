using System;
using System.Runtime.Serialization;

namespace BmiTracker
{
    [DataContract]
    public class Weighing
    {
        [DataMember]
        public DateTime WeighDate { get; set; }

        [DataMember]
        public decimal WeightKilograms { get; set; }

        public Weighing() { }
        public Weighing(DateTime date, decimal weightKilos)
        {
            WeighDate = date;
            WeightKilograms = weightKilos;
        }

        public decimal WeightPounds
        {
            get 
            {
                return decimal.Round(WeightKilograms * 2.205M, 2);
            }

            set
            {
                this.WeightKilograms = decimal.Round(value / 2.205M, 3);
            }
        }
    }
}
