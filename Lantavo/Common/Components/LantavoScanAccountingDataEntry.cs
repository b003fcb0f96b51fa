/*
 * Extends the base accounting entry with the details of one scan: its file, page count and
 * mailbox-group destination.
 */
namespace De.Lantavo.Common.Components
{
    public class LantavoScanAccountingDataEntry : LantavoBaseAccountingDataEntry
    {
        public int PageCount { get; set; }

        public string FileName { get; set; }

        public LantavoMailboxGroup Destination { get; set; }

        public long FileSize { get; set; }
    }
}
