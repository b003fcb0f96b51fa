/*
 * Mutable record of the outcome of one scan; nothing here is checked or derived, and the class
 * carries no serialization attributes.
 */
namespace De.Lantavo.Scanner
{
    public class LantavoScanResult
    {
        /// <summary>
        /// Starts as an empty string instead of null, so readers can use it without a null check
        /// even when no file was written.
        /// </summary>
        public string FullFileName
        {
            get;
            set;
        } = string.Empty;
        public bool ScanSuccessful
        {
            get;
            set;
        }
        public bool ScanCanceled
        {
            get;
            set;
        }
        public long FileSize
        {
            get;
            set;
        }
        
        public uint WidthPixel
        {
            get;
            set;
        }
        public uint LengthPixel
        {
            get;
            set;
        }
        
        public double HorizontalResolutionDpi
        {
            get;
            set;
        }
        public double VerticalResolutionDpi
        {
            get;
            set;
        }
    }
}
