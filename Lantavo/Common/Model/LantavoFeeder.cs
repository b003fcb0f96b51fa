namespace De.Lantavo.Common.Model
{
    using System;

    /// <summary>
    /// A feeder (roll, tray or bypass) of a printer; Index is the printer's deck number.
    /// </summary>
    public class LantavoFeeder
    {
        /// <summary>
        /// Creates the instance with its parts, so that readers need no null checks.
        /// </summary>
        public LantavoFeeder()
        {
            Installed = new LantavoInstalledInfo();
            State = new LantavoFeederState();
            LoadedMedia = new LantavoLoadedMedia();
            MaximumSize = new LantavoSizeTuple();
        }

        /// <summary>
        /// Gets or sets the index.
        /// </summary>
        public uint Index { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the type.
        /// </summary>
        public LantavoFeederType Type { get; set; }

        /// <summary>
        /// Gets or sets the installed.
        /// </summary>
        public LantavoInstalledInfo Installed { get; set; }

        /// <summary>
        /// Gets or sets the state.
        /// </summary>
        public LantavoFeederState State { get; set; }

        /// <summary>
        /// Gets or sets the loaded media.
        /// </summary>
        public LantavoLoadedMedia LoadedMedia { get; set; }

        /// <summary>
        /// Gets or sets the maximum medium size in millimetres (X width, Y length).
        /// </summary>
        public LantavoSizeTuple MaximumSize { get; set; }
    }
}
