namespace De.Lantavo.Common.Model
{
    using System;
    using System.Globalization;

    /// <summary>
    /// The state of an Open API printer that only such printers have: raw status, counters, settings, feeder decks.
    /// </summary>
    public class LantavoPrinterStatePrinterSpecificOpenApi
    {
        /// <summary>
        /// Creates the instance with its parts, so that readers need no null checks.
        /// </summary>
        public LantavoPrinterStatePrinterSpecificOpenApi()
        {
            Status = new LantavoOpenApiStatus();
            Counter = new LantavoOpenApiCounters();
            Folder = new LantavoOpenApiFolder();
            Setting = new LantavoOpenApiSetting();
            Feeder = new LantavoOpenApiFeederInfo();
            ServerStatus = new LantavoOpenApiServerStatus();
            SystemVersion = new LantavoOpenApiSystemVersion();
        }

        /// <summary>
        /// Gets or sets the status.
        /// </summary>
        public LantavoOpenApiStatus Status { get; set; }

        /// <summary>
        /// Gets or sets the counter.
        /// </summary>
        public LantavoOpenApiCounters Counter { get; set; }

        /// <summary>
        /// Gets or sets the folder.
        /// </summary>
        public LantavoOpenApiFolder Folder { get; set; }

        /// <summary>
        /// Gets or sets the setting.
        /// </summary>
        public LantavoOpenApiSetting Setting { get; set; }

        /// <summary>
        /// Gets or sets the feeder.
        /// </summary>
        public LantavoOpenApiFeederInfo Feeder { get; set; }

        /// <summary>
        /// Gets or sets the server status.
        /// </summary>
        public LantavoOpenApiServerStatus ServerStatus { get; set; }

        /// <summary>
        /// Gets or sets the system version.
        /// </summary>
        public LantavoOpenApiSystemVersion SystemVersion { get; set; }

        /// <summary>
        /// Builds the printer's media guid of a loaded medium: the media type (a number) in the first
        /// eight bytes, the media id (a number) in the last eight. Null or empty counts as 0.
        /// </summary>
        /// <exception cref="ArgumentException">type or id is no number</exception>
        public static Guid MediaTypeAndIdToMediaGuid(string mediaType, string mediaId)
        {
            var bytes = new byte[16];
            BitConverter.GetBytes(ParseMediaNumber(mediaType, nameof(mediaType))).CopyTo(bytes, 0);
            BitConverter.GetBytes(ParseMediaNumber(mediaId, nameof(mediaId))).CopyTo(bytes, 8);
            return new Guid(bytes);
        }

        /// <summary>
        /// Reads media type and media id back from the printer's media guid.
        /// </summary>
        public static void MediaGuidToMediaTypeAndId(Guid mediaGuid, out string mediaType, out string mediaId)
        {
            var bytes = mediaGuid.ToByteArray();
            mediaType = BitConverter.ToInt64(bytes, 0).ToString(CultureInfo.InvariantCulture);
            mediaId = BitConverter.ToInt64(bytes, 8).ToString(CultureInfo.InvariantCulture);
        }

        private static long ParseMediaNumber(string value, string name)
        {
            if (string.IsNullOrEmpty(value))
            {
                return 0;
            }
            if (!long.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out var result))
            {
                throw new ArgumentException("Media type and id must be numbers: " + value, name);
            }
            return result;
        }

    }
}
