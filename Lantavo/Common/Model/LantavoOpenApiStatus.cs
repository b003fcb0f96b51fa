namespace De.Lantavo.Common.Model
{
    using System;

    /// <summary>
    /// Status and capabilities of an Open API printer, with the printer's raw codes.
    /// </summary>
    public class LantavoOpenApiStatus
    {
        /// <summary>
        /// Gets or sets the status.
        /// </summary>
        public long Status { get; set; }

        /// <summary>
        /// Gets or sets the ready status.
        /// </summary>
        public long ReadyStatus { get; set; }

        /// <summary>
        /// Gets or sets the code error.
        /// </summary>
        public long CodeError { get; set; }

        /// <summary>
        /// Gets or sets the code door open.
        /// </summary>
        public long CodeDoorOpen { get; set; }

        /// <summary>
        /// Gets or sets the code paper jam.
        /// </summary>
        public long CodePaperJam { get; set; }

        /// <summary>
        /// Gets or sets the code available unit.
        /// </summary>
        public long CodeAvailableUnit { get; set; }

        /// <summary>
        /// Gets or sets the code op call.
        /// </summary>
        public long CodeOpCall { get; set; }

        /// <summary>
        /// Gets or sets the code op call system.
        /// </summary>
        public long CodeOpCallSystem { get; set; }

        /// <summary>
        /// Gets or sets the code op call toner.
        /// </summary>
        public long CodeOpCallToner { get; set; }

        /// <summary>
        /// Gets or sets the code op call warning.
        /// </summary>
        public long CodeOpCallWarning { get; set; }

        /// <summary>
        /// Gets or sets the code folder connection status.
        /// </summary>
        public long CodeFolderConnectionStatus { get; set; }

        /// <summary>
        /// Gets or sets the code folder empty.
        /// </summary>
        public long CodeFolderEmpty { get; set; }

        /// <summary>
        /// Gets or sets the code folder full.
        /// </summary>
        public long CodeFolderFull { get; set; }

        /// <summary>
        /// Gets or sets the code folder online.
        /// </summary>
        public long CodeFolderOnline { get; set; }

        /// <summary>
        /// Gets or sets the code folder option.
        /// </summary>
        public long CodeFolderOption { get; set; }

        /// <summary>
        /// Gets or sets the code built in unit.
        /// </summary>
        public long CodeBuiltInUnit { get; set; }

        /// <summary>
        /// Gets or sets the code peripheral unit.
        /// </summary>
        public long CodePeripheralUnit { get; set; }

        /// <summary>
        /// Gets or sets the id of the page being printed, empty if none.
        /// </summary>
        public string CodePageId { get; set; }

        /// <summary>
        /// Gets or sets the maximum media adjustment.
        /// </summary>
        public short MaximumMediaAdjustment { get; set; }

        /// <summary>
        /// Gets or sets the minimum horizontal print position.
        /// </summary>
        public short MinimumHorizontalPrintPosition { get; set; }

        /// <summary>
        /// Gets or sets the maximum horizontal print position.
        /// </summary>
        public short MaximumHorizontalPrintPosition { get; set; }

        /// <summary>
        /// Gets or sets the minimum print head joint.
        /// </summary>
        public short MinimumPrintHeadJoint { get; set; }

        /// <summary>
        /// Gets or sets the maximum print head joint.
        /// </summary>
        public short MaximumPrintHeadJoint { get; set; }

        /// <summary>
        /// Gets or sets the print density range.
        /// </summary>
        public ushort PrintDensityRange { get; set; }

        /// <summary>
        /// Gets or sets the image enhancement range.
        /// </summary>
        public ushort ImageEnhancementRange { get; set; }

        /// <summary>
        /// Gets or sets the density adjustment range.
        /// </summary>
        public ushort DensityAdjustmentRange { get; set; }

        /// <summary>
        /// Gets or sets the execute function available.
        /// </summary>
        public LantavoOpenApiCapableExecuteFunction ExecuteFunctionAvailable { get; set; }

        /// <summary>
        /// Gets or sets the special function available.
        /// </summary>
        public LantavoOpenApiSpecialFunction SpecialFunctionAvailable { get; set; }

        /// <summary>
        /// Gets or sets the folder available.
        /// </summary>
        public bool FolderAvailable { get; set; }

        /// <summary>
        /// Gets or sets the stacker available.
        /// </summary>
        public bool StackerAvailable { get; set; }

        /// <summary>
        /// Gets or sets the manual feeder available.
        /// </summary>
        public bool ManualFeederAvailable { get; set; }

        /// <summary>
        /// Gets or sets the total counter at the last wire cleaning.
        /// </summary>
        public uint LastWireCleaningTotalCounter { get; set; }
    }
}
