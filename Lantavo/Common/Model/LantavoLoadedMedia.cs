namespace De.Lantavo.Common.Model
{
    using System;

    /// <summary>
    /// The medium loaded in a feeder.
    /// </summary>
    public class LantavoLoadedMedia
    {
        /// <summary>
        /// Creates the instance with its parts, so that readers need no null checks.
        /// </summary>
        public LantavoLoadedMedia()
        {
            MediaSize = new LantavoMediaSize();
            MediaTypeBidi = new LantavoMediaTypeBidi();
            MediaIdBidi = new LantavoMediaIdBidi();
            RemainingPaper = new LantavoRemainingPaper();
        }

        /// <summary>
        /// Gets or sets the media size.
        /// </summary>
        public LantavoMediaSize MediaSize { get; set; }

        /// <summary>
        /// Gets or sets the media type bidi.
        /// </summary>
        public LantavoMediaTypeBidi MediaTypeBidi { get; set; }

        /// <summary>
        /// Gets or sets the media id bidi.
        /// </summary>
        public LantavoMediaIdBidi MediaIdBidi { get; set; }

        /// <summary>
        /// Gets or sets the remaining paper.
        /// </summary>
        public LantavoRemainingPaper RemainingPaper { get; set; }

        /// <summary>
        /// Takes size, type and id of <paramref name="other"/> and marks who set them, so that a poll
        /// keeps them while <paramref name="updateMode"/> is ExternalSetMemberWins.
        /// </summary>
        public void Merge(LantavoLoadedMedia other, LantavoUpdateMode updateMode)
        {
            if (other == null)
            {
                throw new ArgumentNullException(nameof(other));
            }
            MediaSize.PrinterSpecificId = other.MediaSize.PrinterSpecificId;
            MediaSize.X = other.MediaSize.X;
            MediaSize.Y = other.MediaSize.Y;
            MediaSize.CutType = other.MediaSize.CutType;
            MediaSize.UpdateMode = updateMode;
            MediaTypeBidi.MediaTypeParameter = other.MediaTypeBidi.MediaTypeParameter;
            MediaTypeBidi.UpdateMode = updateMode;
            MediaIdBidi.MediaId = other.MediaIdBidi.MediaId;
            MediaIdBidi.UpdateMode = updateMode;
        }

    }
}
