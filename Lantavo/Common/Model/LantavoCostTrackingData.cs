namespace De.Lantavo.Common.Model
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Consumption of one printed object.
    /// </summary>
    [DataContract(IsReference = true)]
    public class LantavoCostTrackingData
    {
        /// <summary>
        /// Gets or sets the ink coverage in percent of the printed area.
        /// </summary>
        [DataMember]
        public double Coverage { get; set; }

        /// <summary>
        /// Gets or sets the used roll width in millimeters.
        /// </summary>
        [DataMember]
        public double RollWidth { get; set; }

        /// <summary>
        /// Gets or sets the used roll length in millimeters.
        /// </summary>
        [DataMember]
        public double RollHeight { get; set; }
    }
}
