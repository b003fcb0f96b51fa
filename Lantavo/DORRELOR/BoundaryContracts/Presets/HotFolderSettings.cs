using System;

namespace DORRELOR.BoundaryContracts.Presets {
    /// <summary>Container for hot folder preset settings.</summary>
    public class HotFolderSettings {
        /// <summary>Gets or sets the folder.</summary>
        /// <value>The folder.</value>
        public String Folder { get; set; } = String.Empty;
        /// <summary>Gets or sets the name of the template.</summary>
        /// <value>The name of the template.</value>
        public String TemplateName { get; set; } = String.Empty;
        /// <summary>Gets or sets the identifier of the template.</summary>
        /// <value>The id of the template.</value>
        public Int64 TemplateId { get; set; }
        /// <summary>Gets or sets the username.</summary>
        /// <value>The username.</value>
        /// <remarks>
        /// Username and Password are required to configure a network path that is not accessible from server.
        /// </remarks>
        public String Username { get; set; } = String.Empty;
        /// <summary>Gets or sets the password.</summary>
        /// <value>The password.</value>
        public String Password { get; set; } = String.Empty;
    }
}
