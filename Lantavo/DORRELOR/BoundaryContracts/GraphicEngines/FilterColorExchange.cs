using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DORRELOR.BoundaryContracts.GraphicEngines
{
    /// <summary>
    ///     FilterColorExchange class.
    /// </summary>
    [DataContract(IsReference = true)]
    public class FilterColorExchange
    {
        /// <summary>
        ///     Gets or sets the color exchanges.
        /// </summary>
        [DataMember]
        public List<ColorExchange> ColorExchanges { get; set; } = new List<ColorExchange>();

        /// <summary>
        ///     Gets or sets a value indicating whether color exchange is active.
        /// </summary>
        [DataMember]
        public bool Active { get; set; }
    }
}
