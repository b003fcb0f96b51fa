namespace De.Lantavo.Common.Model
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Id of a print task given to the printer by the graphics engine.
    /// </summary>
    [DataContract(IsReference = true)]
    public class LantavoGraphicsCorePrintTaskId
    {
        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        [DataMember]
        public string Id { get; set; }
    }
}
