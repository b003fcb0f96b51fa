using System;

namespace DORRELOR.BoundaryContracts.GraphicEngines
{
    /// <summary>
    /// One bit per field, combined with |. All = 0x3FFFF sets the 18 bits from DateTime (0x1) to
    /// FileName (0x20000), so a new field above bit 17 must also be added to All. No member is
    /// zero, so an empty selection is the unnamed value 0.
    /// </summary>
    [Flags]
    public enum TechnicalLabelFields
    {
        /// <summary>Date & time the file was printed</summary>
        DateTime = 0x00001,

        /// <summary>Name of the licensing system</summary>
        ProgramName = 0x00002,

        /// <summary>Version of the licensing system</summary>
        ProgramVersion = 0x00004,

        /// <summary>The original resolution of the raster data</summary>
        SourceDpi = 0x00008,

        /// <summary>The target output resolution</summary>
        OutputDpi = 0x00010,

        /// <summary>The scanner used to create the raster</summary>
        Scanner = 0x00020,

        /// <summary>The printer used to print the job</summary>
        Printer = 0x00040,

        /// <summary>The filter applied</summary>
        Filter = 0x00080,

        /// <summary>The settings for colormanagement used</summary>
        ColorManagement = 0x00100,

        /// <summary>The scale aplied</summary>
        Scale = 0x00200,

        /// <summary>The workstation used in the scan process</summary>
        Workstation = 0x00400,

        /// <summary>The job number</summary>
        JobNumber = 0x00800,

        /// <summary>The job owner</summary>
        JobOwner = 0x01000,

        /// <summary>The job title</summary>
        JobTitle = 0x02000,

        /// <summary>name of preset</summary>
        FileSpecificPreset = 0x04000,

        /// <summary>name of an application logging the settings after job completes</summary>
        Accounting = 0x08000,

        /// <summary>number of the set and page printed</summary>
        PageSetCopyNumber = 0x10000,

        /// <summary>origin file name</summary>
        FileName = 0x20000,

        /// <summary>All fields</summary>
        All = 0x3FFFF,
    }
}
