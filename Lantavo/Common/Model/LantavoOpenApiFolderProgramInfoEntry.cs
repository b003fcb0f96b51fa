namespace De.Lantavo.Common.Model
{
    using System;

    /// <summary>
    /// A folding program stored in the folder.
    /// </summary>
    public class LantavoOpenApiFolderProgramInfoEntry
    {
        /// <summary>
        /// Gets or sets the number.
        /// </summary>
        public int Number { get; set; }

        /// <summary>
        /// Gets or sets the valid.
        /// </summary>
        public bool Valid { get; set; }

        /// <summary>
        /// Gets or sets the binding margin.
        /// </summary>
        public uint BindingMargin { get; set; }

        /// <summary>
        /// Gets or sets the panel width.
        /// </summary>
        public uint PanelWidth { get; set; }

        /// <summary>
        /// Gets or sets the cross fold length.
        /// </summary>
        public uint CrossFoldLength { get; set; }

        /// <summary>
        /// Gets or sets the program name.
        /// </summary>
        public string ProgramName { get; set; }
    }
}
