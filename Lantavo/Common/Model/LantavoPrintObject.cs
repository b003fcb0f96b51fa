namespace De.Lantavo.Common.Model
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// One page (or part of it) to print, placed on the roll of its print task.
    /// </summary>
    [DataContract(IsReference = true)]
    public class LantavoPrintObject
    {
        /// <summary>
        /// Gets or sets the id of the print object.
        /// </summary>
        [DataMember]
        public long Id { get; set; }

        /// <summary>
        /// Gets or sets the id of the job the object comes from.
        /// </summary>
        [DataMember]
        public long JobId { get; set; }

        /// <summary>
        /// Gets or sets the print task that holds this object.
        /// </summary>
        [DataMember]
        public LantavoPrintTask PrintTask { get; set; }

        /// <summary>
        /// Gets or sets the type of the source file.
        /// </summary>
        [DataMember]
        public LantavoFileType FileType { get; set; }

        /// <summary>
        /// Gets or sets the image data format of the source file.
        /// </summary>
        [DataMember]
        public LantavoImageDataFormat ImageDataFormat { get; set; }

        /// <summary>
        /// Gets or sets the area of the page that is printed.
        /// </summary>
        [DataMember]
        public LantavoMillimeterRectangle AreaRectangle { get; set; }

        /// <summary>
        /// Gets or sets the detail of the source page.
        /// </summary>
        [DataMember]
        public LantavoPageDetail PageDetail { get; set; }

        /// <summary>
        /// Gets or sets the engine side details, e.g. the local file name.
        /// </summary>
        [DataMember]
        public LantavoCoreDetail CoreDetail { get; set; }

        /// <summary>
        /// Gets or sets the media and print mode version used.
        /// </summary>
        [DataMember]
        public LantavoMediaPrintModeVersionPath MediaPrintModeVersionPath { get; set; }

        /// <summary>
        /// Gets or sets the scale factor of the object.
        /// </summary>
        [DataMember]
        public double Scaling { get; set; } = 1.0;

        /// <summary>
        /// Gets or sets the print quality setting.
        /// </summary>
        [DataMember]
        public LantavoPrintQualitySetting PrintQualitySetting { get; set; } = new LantavoPrintQualitySetting();

        /// <summary>
        /// Gets or sets the print setting of the object (nesting limits and distance).
        /// </summary>
        [DataMember]
        public LantavoPrintSetting PrintSetting { get; set; } = new LantavoPrintSetting();

        /// <summary>
        /// Gets or sets the technical label printed with the object.
        /// </summary>
        [DataMember]
        public LantavoTechnicalLabel TechnicalLabel { get; set; }

        /// <summary>
        /// Gets or sets the width of the roll the object is printed on, in millimetres.
        /// </summary>
        [DataMember]
        public double RollWidth { get; set; }

        /// <summary>
        /// Gets or sets the size the object takes on the roll.
        /// </summary>
        [DataMember]
        public LantavoMillimeterSize SizeForNesting { get; set; } = new LantavoMillimeterSize();

        /// <summary>
        /// Gets or sets the additional horizontal scale factor.
        /// </summary>
        [DataMember]
        public double AdditionalScaleFactorX { get; set; } = 1.0;

        /// <summary>
        /// Gets or sets the additional vertical scale factor.
        /// </summary>
        [DataMember]
        public double AdditionalScaleFactorY { get; set; } = 1.0;

        /// <summary>
        /// Gets or sets the position of the object on the roll, set by nesting.
        /// </summary>
        [DataMember]
        public LantavoMillimeterPosition PrintPosition { get; set; } = new LantavoMillimeterPosition();

        /// <summary>
        /// Gets or sets the id of the media.
        /// </summary>
        [DataMember]
        public Guid MediaId { get; set; }

        /// <summary>
        /// Gets or sets the id of the media info version.
        /// </summary>
        [DataMember]
        public Guid MediaInfoVersionId { get; set; }

        /// <summary>
        /// Gets or sets the id of the print mode.
        /// </summary>
        [DataMember]
        public Guid PrintModeId { get; set; }

        /// <summary>
        /// Gets or sets the id of the print mode version.
        /// </summary>
        [DataMember]
        public Guid PrintModeVersionId { get; set; }

        /// <summary>
        /// Gets or sets the id of the media size.
        /// </summary>
        [DataMember]
        public Guid MediaSizeId { get; set; }

        /// <summary>
        /// Gets or sets the exit tray.
        /// </summary>
        [DataMember]
        public LantavoExitTrayLocation ExitTray { get; set; }

        /// <summary>
        /// Gets or sets the index of the feeder used.
        /// </summary>
        [DataMember]
        public int UsedFeederIndex { get; set; }

        /// <summary>
        /// Gets or sets the requested feeder type.
        /// </summary>
        [DataMember]
        public LantavoFeederType RequestedFeederType { get; set; }

        /// <summary>
        /// Gets or sets the folding program.
        /// </summary>
        [DataMember]
        public int FoldingProgram { get; set; }

        /// <summary>
        /// Gets or sets the colorant used for monochrome printing.
        /// </summary>
        [DataMember]
        public LantavoColorantColor MonochromeColorant { get; set; }

        /// <summary>
        /// Gets or sets the number of the set copy the object belongs to.
        /// </summary>
        [DataMember]
        public int SetNumber { get; set; }

        /// <summary>
        /// Gets or sets the accounting hint text.
        /// </summary>
        [DataMember]
        public string AccountingHint { get; set; }

        /// <summary>
        /// Gets or sets the colorManagement hint text.
        /// </summary>
        [DataMember]
        public string ColorManagementHint { get; set; }

        /// <summary>
        /// Gets or sets the fileName hint text.
        /// </summary>
        [DataMember]
        public string FileNameHint { get; set; }

        /// <summary>
        /// Gets or sets the fileSpecificPreset hint text.
        /// </summary>
        [DataMember]
        public string FileSpecificPresetHint { get; set; }

        /// <summary>
        /// Gets or sets the filter hint text.
        /// </summary>
        [DataMember]
        public string FilterHint { get; set; }

        /// <summary>
        /// Gets or sets the jobNumber hint text.
        /// </summary>
        [DataMember]
        public string JobNumberHint { get; set; }

        /// <summary>
        /// Gets or sets the jobOwner hint text.
        /// </summary>
        [DataMember]
        public string JobOwnerHint { get; set; }

        /// <summary>
        /// Gets or sets the jobTitle hint text.
        /// </summary>
        [DataMember]
        public string JobTitleHint { get; set; }

        /// <summary>
        /// Gets or sets the outputDpi hint text.
        /// </summary>
        [DataMember]
        public string OutputDpiHint { get; set; }

        /// <summary>
        /// Gets or sets the pageSetCopyNumber hint text.
        /// </summary>
        [DataMember]
        public string PageSetCopyNumberHint { get; set; }

        /// <summary>
        /// Gets or sets the printer hint text.
        /// </summary>
        [DataMember]
        public string PrinterHint { get; set; }

        /// <summary>
        /// Gets or sets the programName hint text.
        /// </summary>
        [DataMember]
        public string ProgramNameHint { get; set; }

        /// <summary>
        /// Gets or sets the programVersion hint text.
        /// </summary>
        [DataMember]
        public string ProgramVersionHint { get; set; }

        /// <summary>
        /// Gets or sets the scale hint text.
        /// </summary>
        [DataMember]
        public string ScaleHint { get; set; }

        /// <summary>
        /// Gets or sets the scanner hint text.
        /// </summary>
        [DataMember]
        public string ScannerHint { get; set; }

        /// <summary>
        /// Gets or sets the sourceDpi hint text.
        /// </summary>
        [DataMember]
        public string SourceDpiHint { get; set; }

        /// <summary>
        /// Gets or sets the workstation hint text.
        /// </summary>
        [DataMember]
        public string WorkstationHint { get; set; }
    }
}
