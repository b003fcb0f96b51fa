namespace De.Lantavo.Common.Model
{
    using System;

    /// <summary>
    /// Whether a part is installed, and who may change that.
    /// </summary>
    public class LantavoInstalledInfo
    {
        /// <summary>
        /// Gets or sets the installed.
        /// </summary>
        public bool Installed { get; set; }

        /// <summary>
        /// Gets or sets the update mode.
        /// </summary>
        public LantavoUpdateMode UpdateMode { get; set; }

        /// <summary>
        /// Takes the value of <paramref name="other"/> and marks who set it.
        /// </summary>
        public void Merge(LantavoInstalledInfo other, LantavoUpdateMode updateMode)
        {
            if (other == null)
            {
                throw new ArgumentNullException(nameof(other));
            }
            Installed = other.Installed;
            UpdateMode = updateMode;
        }

    }
}
