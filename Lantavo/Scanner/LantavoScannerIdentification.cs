namespace De.Lantavo.Scanner
{
    /// <summary>
    /// The identification a scanner answers an inquiry with; a null part matches any value.
    /// </summary>
    public class LantavoScannerIdentification
    {
        public string VendorIdentification { get; }

        public string ProductIdentification { get; }

        public string RevisionLevel { get; }

        public LantavoScannerIdentification(string vendorIdentification, string productIdentification, string revisionLevel)
        {
            VendorIdentification = vendorIdentification;
            ProductIdentification = productIdentification;
            RevisionLevel = revisionLevel;
        }
    }
}
