namespace De.Lantavo.Common.Model
{
    using System.Runtime.Serialization;

    /// <summary>
    /// The basic data of a job item.
    /// </summary>
    [DataContract(IsReference = true)]
    public class LantavoBasicJobData : ILantavoBasicJobData
    {
        /// <summary>
        /// Creates the data of a job item.
        /// </summary>
        /// <param name="jobItem">The job item, may be <c>null</c>.</param>
        /// <returns>The data, or <c>null</c> when there is no job item.</returns>
        public static LantavoBasicJobData Create(LantavoJobItem jobItem)
        {
            return jobItem == null ? null : new LantavoBasicJobData { JobType = jobItem.JobType };
        }

        /// <summary>
        /// Gets or sets the kind of the job.
        /// </summary>
        [DataMember]
        public LantavoJobTypes JobType { get; set; }
    }
}
