namespace DORRELOR.BoundaryContracts.Job
{
    /// <summary>
    /// ClippingInPrinterMargins is 0, so an unset JobValidation field reads as that finding, not as
    /// "no finding". No member stands for a valid job. Values 0-6 are explicit and stable.
    /// </summary>
    public enum JobValidation
    {
        /// <summary>
        ///  The design does fit in the printable area but is clipped in the safety
        ///  area or the printer margins.
        /// </summary>
        ClippingInPrinterMargins = 0,

        /// <summary>
        ///  The image is created with the clipping option on, and an image margin
        ///  that is too so the image is bigger than the printable area and will be 
        ///  clipped. 
        ///  If you add a clipping boundary in HPGL your image might not be wider or
        ///  higher than the possible printer printable area if you request a certain
        ///  transparent margin. We consider this an error in the input file.
        /// </summary>
        ImageClipping = 1,

        /// <summary>
        ///  The page is too large and cannot be made to fit on any of the available printers.
        /// </summary>
        PageClipping = 2,

        /// <summary>
        ///  The specified media is fixed on the printer, but a different is specified in the preset
        /// </summary>
        PaperTypeNotLoaded = 3,

        /// <summary>
        ///  The roll/sheet media size is not loaded in the printer
        /// </summary>
        PaperRollSheetSizeNotLoaded = 4,

        /// <summary>
        ///  The job is not breedcasted but submitted to the local queue because there are fonts missing, so
        ///  we need to RIP it on the system of the submitter.
        /// </summary>
        MissingFonts = 5,

        /// <summary>
        /// The media is configured to be fixed on the printer.
        /// </summary>
        MediaFixed = 6
    }
}
