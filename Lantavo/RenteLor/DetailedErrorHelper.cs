using System;

namespace De.Lantavo.RenteLor
{
  /// <summary>
  /// Detailed errors of the sense data: sense key, additional sense code and qualifier packed as
  /// 0x00KKCCQQ (RequestSenseData.Result builds them the same way).
  /// </summary>
  internal static class DetailedErrorHelper
  {
    internal const UInt32 NO_SENSE = 0x00000000;
    /// <summary>NOT READY, logical unit is in process of becoming ready.</summary>
    internal const UInt32 SCANNER_IS_BUSY = 0x00020401;
    /// <summary>NOT READY, medium not present - tray (cover) open.</summary>
    internal const UInt32 DOCUMENT_COVER_OPEN = 0x00023A02;
    /// <summary>MEDIUM ERROR, paper jam.</summary>
    internal const UInt32 JAMMING_AT_DOCUMENT_FEED = 0x00033B05;
    /// <summary>MEDIUM ERROR, vendor specific: document fed in skewed.</summary>
    internal const UInt32 SKEW_ERROR = 0x00038001;

    internal static String DetailedErrorAsString(UInt32 detailedError)
    {
      switch (detailedError)
      {
        case NO_SENSE:
          return "No sense";
        case SCANNER_IS_BUSY:
          return "Scanner is busy";
        case DOCUMENT_COVER_OPEN:
          return "Document cover open";
        case JAMMING_AT_DOCUMENT_FEED:
          return "Jamming at document feed";
        case SKEW_ERROR:
          return "Skew error";
        default:
          return String.Format("Sense key 0x{0:x2}, ASC 0x{1:x2}, ASCQ 0x{2:x2}", (detailedError >> 16) & 0xFF, (detailedError >> 8) & 0xFF, detailedError & 0xFF);
      }
    }
  }
}
