using DORRELOR.BoundaryContracts.Templates;

namespace DORRELOR.BoundaryContracts.Job
{
    /// <summary>
    /// Represents the options to use when creating a job.
    /// </summary>
    public class JobCreationOptions
    {
        /// <summary>
        /// Gets or sets the id of the template to use.
        /// </summary>
        /// <value>The id of the template to use.</value>
        public long? TemplateId { get; set; }

        /// <summary>
        /// Gets or sets the name of the requested user.
        /// </summary>
        /// <value>The name of the requested user.</value>
        public string RequestedUserName { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the type of the job that shall been created.
        /// </summary>
        /// <value>The type of the job.</value>
        public JobType JobType { get; set; } = JobType.Print;

        /// <summary>
        /// Gets or sets a value indicating whether the working template will be created.
        /// </summary>
        public bool CreateWorkingTemplate { get; set; }

        /// <summary>
        /// Gets or sets the type of the template.
        /// </summary>
        /// <value>The type of the template.</value>
        public TemplateType TemplateType { get; set; } = TemplateType.Default;
    }
}
