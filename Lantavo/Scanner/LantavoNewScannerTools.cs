/*
 * Marks a version-gated feature as available once the current version reaches the item's minimal
 * version.
 */
using De.Lantavo.Common;

namespace De.Lantavo.Scanner
{
    public static class LantavoNewScannerTools
    {
        public static void UpdateAvailableProperty(LantavoAvailableProperty item, string currentVersion)
        {
            // Only an item that is not yet available and has both version strings is checked; an
            // available item is never set back to false here.
            if (
                item != null &&
                !item.Available &&
                !string.IsNullOrWhiteSpace(item.MinimalVersion) &&
                !string.IsNullOrWhiteSpace(currentVersion)
                )
            {
                try
                {
                    // Parsing throws ArgumentException for a single-part string such as "2",
                    // FormatException for non-numeric parts and OverflowException for parts too
                    // large for an int; each case is traced and Available stays unchanged.
                    System.Version current = new System.Version(currentVersion);
                    System.Version minimal = new System.Version(item.MinimalVersion);

                    // System.Version compares part by part; current "2.1" against minimal "2.0.5"
                    // gives true, because minor part 1 is greater than 0.
                    item.Available = current >= minimal;
                }
#pragma warning disable CA1031 // Do not catch general exception types
                catch (System.ArgumentOutOfRangeException ex)
                {
                    LantavoTracer.TraceException(ex);
                }
                catch (System.ArgumentException ex)
                {
                    LantavoTracer.TraceException(ex);
                }
                catch (System.FormatException ex)
                {
                    LantavoTracer.TraceException(ex);
                }
                catch (System.OverflowException ex)
                {
                    LantavoTracer.TraceException(ex);
                }
#pragma warning restore CA1031 // Do not catch general exception types
            }
        }
    }
}
