namespace De.Lantavo.Common.Model
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Engine side details of a print object.
    /// </summary>
    [DataContract(IsReference = true)]
    public class LantavoCoreDetail
    {
        /// <summary>
        /// Gets or sets the local file name.
        /// </summary>
        [DataMember]
        public string LocalFileName { get; set; }
    }
}
