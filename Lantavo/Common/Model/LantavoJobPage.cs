namespace De.Lantavo.Common.Model
{
    using System.Runtime.Serialization;

    /// <summary>
    /// A page of a job file.
    /// </summary>
    [DataContract(IsReference = true)]
    public class LantavoJobPage
    {
        /// <summary>
        /// Gets or sets the file the page belongs to.
        /// </summary>
        [DataMember]
        public LantavoJobFile JobFile { get; set; }

        /// <summary>
        /// Gets or sets the zero based index of the page in its file.
        /// </summary>
        [DataMember]
        public int PageIndex { get; set; }

        /// <summary>
        /// Gets or sets whether the page itself is active.
        /// </summary>
        [DataMember]
        public LantavoProcessState ProcessState { get; set; }

        /// <summary>
        /// Calculates whether this page alone (not its file or job) is active.
        /// </summary>
        public LantavoProcessState CalculateUnitaryActive()
        {
            return ProcessState;
        }
    }
}
