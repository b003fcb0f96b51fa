using System.Runtime.Serialization;

namespace DORRELOR.BoundaryContracts.GraphicEngines
{
    /// <summary>
    ///     ColorQuad class.
    /// </summary>
    [DataContract(IsReference = true)]
    public class ColorQuad
    {
        /// <summary>
        ///     Gets or sets value0.
        /// </summary>
        [DataMember]
        public short Value0 { get; set; }

        /// <summary>
        ///     Gets or sets value1.
        /// </summary>
        [DataMember]
        public short Value1 { get; set; }

        /// <summary>
        ///     Gets or sets value2.
        /// </summary>
        [DataMember]
        public short Value2 { get; set; }

        /// <summary>
        ///     Gets or sets value3.
        /// </summary>
        [DataMember]
        public short Value3 { get; set; }
    }
}
