namespace De.Lantavo.Common.Model
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    /// <summary>
    /// A job: its kind and its pages.
    /// </summary>
    [DataContract(IsReference = true)]
    public class LantavoJobItem
    {
        /// <summary>
        /// Gets or sets the kind of the job.
        /// </summary>
        [DataMember]
        public LantavoJobTypes JobType { get; set; }

        /// <summary>
        /// Gets or sets the pages of the job, over all its files.
        /// </summary>
        [DataMember]
        public List<LantavoJobPage> JobPages { get; set; } = new List<LantavoJobPage>();
    }
}
