namespace De.Lantavo.Common.Model
{
    using System.Runtime.Serialization;

    /// <summary>
    /// The technical label printed with an object.
    /// </summary>
    [DataContract(IsReference = true)]
    public class LantavoTechnicalLabel
    {
        /// <summary>
        /// Gets or sets the fields shown.
        /// </summary>
        [DataMember]
        public LantavoTechnicalLabelFields LabelFields { get; set; }
    }
}
