namespace De.Lantavo.Common.Model
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Capabilities and programs of a folder.
    /// </summary>
    public class LantavoFolderInfo
    {
        /// <summary>
        /// Creates the instance with its parts, so that readers need no null checks.
        /// </summary>
        public LantavoFolderInfo()
        {
            Programs = new List<LantavoOpenApiFolderProgramInfoEntry>();
        }

        /// <summary>
        /// Gets or sets the maximum speed.
        /// </summary>
        public uint MaximumSpeed { get; set; }

        /// <summary>
        /// Gets or sets the options.
        /// </summary>
        public LantavoFolderOptions Options { get; set; }

        /// <summary>
        /// Gets or sets the programs.
        /// </summary>
        public List<LantavoOpenApiFolderProgramInfoEntry> Programs { get; set; }
    }
}
