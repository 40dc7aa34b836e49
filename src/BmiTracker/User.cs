using System.Collections.Generic;
using System.Runtime.Serialization;

namespace BmiTracker
{
    [DataContract]
    public class User
    {
        /// <summary>
        /// Not initialised here. AppState's constructor supplies the empty list.
        /// </summary>
        [DataMember]
        public List<Weighing> Weighings { get; set; }
        
        /// <summary>
        /// Height as a decimal representation in imperial inches.
        /// </summary>
        [DataMember]
        public decimal HeightInches { get; set; }

        /// <summary>
        /// Height as a decimal representation in metres.
        /// </summary>
        [DataMember]
        public decimal HeightMetres { get; set; }
    }
}
