namespace De.Lantavo.Common.Model
{
    using System;

    /// <summary>
    /// Fields shown in the technical label of a print.
    /// </summary>
    [Flags]
    public enum LantavoTechnicalLabelFields
    {
        /// <summary>
        /// No field
        /// </summary>
        None = 0,
        /// <summary>
        /// The current time
        /// </summary>
        CurrentTime = 0x00001,
        /// <summary>
        /// The program name
        /// </summary>
        ProgramName = 0x00002,
        /// <summary>
        /// The program version
        /// </summary>
        ProgramVersion = 0x00004,
        /// <summary>
        /// The source resolution
        /// </summary>
        SourceDpi = 0x00008,
        /// <summary>
        /// The output resolution
        /// </summary>
        OutputDpi = 0x00010,
        /// <summary>
        /// The scanner
        /// </summary>
        Scanner = 0x00020,
        /// <summary>
        /// The printer
        /// </summary>
        Printer = 0x00040,
        /// <summary>
        /// The filter
        /// </summary>
        Filter = 0x00080,
        /// <summary>
        /// The color management
        /// </summary>
        ColorManagement = 0x00100,
        /// <summary>
        /// The scale
        /// </summary>
        ScaleHint = 0x00200,
        /// <summary>
        /// The workstation
        /// </summary>
        Workstation = 0x00400,
        /// <summary>
        /// The job number
        /// </summary>
        JobNumber = 0x00800,
        /// <summary>
        /// The job owner
        /// </summary>
        JobOwner = 0x01000,
        /// <summary>
        /// The job title
        /// </summary>
        JobTitle = 0x02000,
        /// <summary>
        /// The file specific preset
        /// </summary>
        FileSpecificPreset = 0x04000,
        /// <summary>
        /// The accounting data
        /// </summary>
        AccountingData = 0x08000,
        /// <summary>
        /// The copy number of the page set
        /// </summary>
        PageSetCopyNumber = 0x10000,
        /// <summary>
        /// The file name
        /// </summary>
        FileName = 0x20000
    }
}
