namespace De.Lantavo.Common.Model
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Settings of an Open API printer: those the printer keeps and those the server keeps for it (wire cleaning, trim sheet).
    /// </summary>
    public class LantavoOpenApiSetting
    {
        /// <summary>
        /// Creates the instance with its parts, so that readers need no null checks.
        /// </summary>
        public LantavoOpenApiSetting()
        {
            MediaQualityControlForDeck = new List<bool>();
            HeadJointAdjustment = new List<LantavoOpenApiHeadJointSetting>();
            HorizontalPrintPosition = new List<short>();
        }

        /// <summary>
        /// Gets or sets the density adjustment.
        /// </summary>
        public short DensityAdjustment { get; set; }

        /// <summary>
        /// Gets or sets the high quality print.
        /// </summary>
        public bool HighQualityPrint { get; set; }

        /// <summary>
        /// Gets or sets the long print margin.
        /// </summary>
        public bool LongPrintMargin { get; set; }

        /// <summary>
        /// Gets or sets the high coverage print.
        /// </summary>
        public bool HighCoveragePrint { get; set; }

        /// <summary>
        /// Gets or sets the high speed operation.
        /// </summary>
        public bool HighSpeedOperation { get; set; }

        /// <summary>
        /// Gets or sets the transfer support.
        /// </summary>
        public bool TransferSupport { get; set; }

        /// <summary>
        /// Gets or sets the secure file shredding.
        /// </summary>
        public bool SecureFileShredding { get; set; }

        /// <summary>
        /// Gets or sets the stop after short paper.
        /// </summary>
        public bool StopAfterShortPaper { get; set; }

        /// <summary>
        /// Gets or sets the folder emergency stop.
        /// </summary>
        public bool FolderEmergencyStop { get; set; }

        /// <summary>
        /// Gets or sets the media quality control.
        /// </summary>
        public bool MediaQualityControl { get; set; }

        /// <summary>
        /// Gets or sets the media quality control interval in ms.
        /// </summary>
        public ushort MediaQualityControlTime { get; set; }

        /// <summary>
        /// Gets or sets the media quality control interval in mm.
        /// </summary>
        public ushort MediaQualityControlLength { get; set; }

        /// <summary>
        /// Gets or sets the media quality control per deck (index = deck).
        /// </summary>
        public List<bool> MediaQualityControlForDeck { get; set; }

        /// <summary>
        /// Gets or sets the environment mode.
        /// </summary>
        public LantavoOpenApiEnvironmentMode EnvironmentMode { get; set; }

        /// <summary>
        /// Gets or sets the image expansion.
        /// </summary>
        public bool ImageExpansion { get; set; }

        /// <summary>
        /// Gets or sets the head joint adjustment.
        /// </summary>
        public List<LantavoOpenApiHeadJointSetting> HeadJointAdjustment { get; set; }

        /// <summary>
        /// Gets or sets the horizontal print position per deck (index = deck).
        /// </summary>
        public List<short> HorizontalPrintPosition { get; set; }

        /// <summary>
        /// Gets or sets the trim sheet length.
        /// </summary>
        public ushort TrimSheetLength { get; set; }

        /// <summary>
        /// Gets or sets the do wire cleaning interval.
        /// </summary>
        public bool DoWireCleaningInterval { get; set; }

        /// <summary>
        /// Gets or sets after how many counts of the total counter the wire is cleaned.
        /// </summary>
        public uint WireCleaningInterval { get; set; }

        /// <summary>
        /// Gets or sets the do wire cleaning time.
        /// </summary>
        public bool DoWireCleaningTime { get; set; }

        /// <summary>
        /// Gets or sets the time of day the wire is cleaned.
        /// </summary>
        public DateTime WireCleaningTime { get; set; }

        /// <summary>
        /// Creates the lists that are null.
        /// </summary>
        public void EnsureCollectionPropertiesCreated()
        {
            MediaQualityControlForDeck = MediaQualityControlForDeck ?? new List<bool>();
            HeadJointAdjustment = HeadJointAdjustment ?? new List<LantavoOpenApiHeadJointSetting>();
            HorizontalPrintPosition = HorizontalPrintPosition ?? new List<short>();
        }

        /// <summary>
        /// Tests if the other setting holds the same values.
        /// </summary>
        public bool ValueEquals(LantavoOpenApiSetting other)
        {
            if (other == null)
            {
                throw new ArgumentNullException(nameof(other));
            }
            return DensityAdjustment == other.DensityAdjustment && HighQualityPrint == other.HighQualityPrint && LongPrintMargin == other.LongPrintMargin &&
                HighCoveragePrint == other.HighCoveragePrint && HighSpeedOperation == other.HighSpeedOperation && TransferSupport == other.TransferSupport &&
                SecureFileShredding == other.SecureFileShredding && StopAfterShortPaper == other.StopAfterShortPaper && FolderEmergencyStop == other.FolderEmergencyStop &&
                MediaQualityControl == other.MediaQualityControl && MediaQualityControlTime == other.MediaQualityControlTime && MediaQualityControlLength == other.MediaQualityControlLength &&
                MediaQualityControlForDeck.SequenceEqual(other.MediaQualityControlForDeck) && EnvironmentMode == other.EnvironmentMode && ImageExpansion == other.ImageExpansion &&
                HeadJointAdjustment.Select(x => (x.Color, x.Left, x.Right)).SequenceEqual(other.HeadJointAdjustment.Select(x => (x.Color, x.Left, x.Right))) &&
                HorizontalPrintPosition.SequenceEqual(other.HorizontalPrintPosition) && TrimSheetLength == other.TrimSheetLength &&
                DoWireCleaningInterval == other.DoWireCleaningInterval && WireCleaningInterval == other.WireCleaningInterval &&
                DoWireCleaningTime == other.DoWireCleaningTime && WireCleaningTime == other.WireCleaningTime;
        }

    }
}
