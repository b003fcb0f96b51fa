using System.Runtime.Serialization;

namespace DORRELOR.BoundaryContracts.GraphicEngines
{
    /// <summary>
    ///     FloatQuad class.
    /// </summary>
    [DataContract(IsReference = true)]
    public class FloatQuad
    {
        /// <summary>
        ///     Gets or sets value0.
        /// </summary>
        [DataMember]
        public double Value0 { get; set; }

        /// <summary>
        ///     Gets or sets value1.
        /// </summary>
        [DataMember]
        public double Value1 { get; set; }

        /// <summary>
        ///     Gets or sets value2.
        /// </summary>
        [DataMember]
        public double Value2 { get; set; }

        /// <summary>
        ///     Gets or sets value3.
        /// </summary>
        [DataMember]
        public double Value3 { get; set; }
    }
}
