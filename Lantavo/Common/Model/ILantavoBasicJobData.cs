namespace De.Lantavo.Common.Model
{
    /// <summary>
    /// The data of a job the placeholder expansion needs.
    /// </summary>
    public interface ILantavoBasicJobData
    {
        /// <summary>
        /// Gets the kind of the job.
        /// </summary>
        LantavoJobTypes JobType { get; }
    }
}
