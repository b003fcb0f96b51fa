namespace De.Lantavo.Common.Model
{
    using System;

    /// <summary>
    /// Printer-specific data of the folder.
    /// </summary>
    public class LantavoOpenApiFolder
    {
        /// <summary>
        /// Creates the instance with its parts, so that readers need no null checks.
        /// </summary>
        public LantavoOpenApiFolder()
        {
            Status = new LantavoOpenApiFolderStatus();
        }

        /// <summary>
        /// Gets or sets the status.
        /// </summary>
        public LantavoOpenApiFolderStatus Status { get; set; }

        /// <summary>
        /// Gets or sets the number of programs.
        /// </summary>
        public uint NumberOfPrograms { get; set; }
    }
}
