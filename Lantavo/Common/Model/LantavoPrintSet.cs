namespace De.Lantavo.Common.Model
{
    using System.Runtime.Serialization;

    /// <summary>
    /// The set of print tasks of one job, printed collated or not.
    /// </summary>
    [DataContract(IsReference = true)]
    public class LantavoPrintSet
    {
        /// <summary>
        /// Gets or sets a value indicating whether the set is printed collated.
        /// </summary>
        [DataMember]
        public bool IsCollatedSet { get; set; }
    }
}
