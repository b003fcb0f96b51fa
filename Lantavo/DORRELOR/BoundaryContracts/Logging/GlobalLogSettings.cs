using System.ComponentModel.DataAnnotations;

namespace DORRELOR.BoundaryContracts.Logging
{
    /// <summary>
    /// Represents the log settings that are used to configure the log behavior
    /// </summary>
    public class GlobalLogSettings
    {
        /// <summary>
        /// Gets or sets a value representing the log level to use
        /// </summary>
        public LogLevel LogLevel { get; set; }
    }
}
