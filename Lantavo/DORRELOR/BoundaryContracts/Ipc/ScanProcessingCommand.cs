/*
 * Carries everything needed to process one image from the file pool from one process to another:
 * input and output file names, scaling, deskew, rotation, mirroring and inversion steps, the
 * filter chain, stamping, margins, resolution, pixel size and an area of interest. The constructor
 * copies each argument into a property and hands the identifier to the base command. No argument
 * is checked or defaulted, so nulls pass through as given.
 */
using System;
using System.Runtime.Serialization;
using DORRELOR.BoundaryContracts.GraphicEngines;

namespace DORRELOR.BoundaryContracts.Ipc
{
    /// <summary>
    ///     All the data needed to process an image located in the "FilePool". This image can be in themselves a preview or a file placed in spool.
    /// </summary>
    [DataContract]
    public class ScanProcessingCommand : IpcCommandBase
    {
        [DataMember]
        public string InputFile { get; private set; }

        [DataMember]
        public string OutputFile { get; private set; }

        [DataMember]
        public double ScalingFactor { get; private set; }

        [DataMember]
        public bool DoDeskew { get; private set; }

        [DataMember]
        public string TopLabel { get; private set; }

        [DataMember]
        public bool DoHorizontalMirroring { get; private set; }

        [DataMember]
        public bool DoInvert { get; private set; }

        [DataMember]
        public Rotation Rotation { get; private set; }

        /// <summary>
        /// Unlike the GraphicEngines contracts, which start their nested objects as new instances,
        /// these properties stay null unless the constructor receives a value.
        /// </summary>
        [DataMember]
        public FilterChain FilterChain { get; private set; }

        [DataMember]
        public StampSettings StampSettings { get; private set; }

        [DataMember]
        public bool DoDemoStamp { get; private set; }

        [DataMember]
        public MillimeterBorder Margins { get; private set; }

        [DataMember]
        public Resolution Resolution { get; private set; }

        [DataMember]
        public PixelSize PixelSize { get; private set; }

        /// <summary>
        /// This is the only setter that is protected rather than private, so a derived command can
        /// change the area of interest after construction.
        /// </summary>
        [DataMember]
        public RelativeRectangle AreaOfInterest { get; protected set; }

        [DataMember]
        public bool IsPreview { get; private set; }

        /// <summary>
        /// Reference-type arguments such as the filter chain and stamp settings are stored by
        /// reference, so later changes made by the caller to those objects show through.
        /// </summary>
        public ScanProcessingCommand(
            string inputFile,
            string outputFile,
            double scalingFactor,
            bool doDeskew,
            string topLabel,
            bool doHorizontalMirroring,
            bool doInvert,
            Rotation rotation,
            StampSettings stampSettings,
            bool doDemoStamp,
            MillimeterBorder margins,
            Resolution resolution,
            PixelSize pixelSize,
            RelativeRectangle areaOfInterest,
            FilterChain filterChain,
            bool isPreview,
            Guid identifier)
            : base(identifier)
        {
            InputFile = inputFile;
            OutputFile = outputFile;
            ScalingFactor = scalingFactor;
            DoDeskew = doDeskew;
            TopLabel = topLabel;
            DoHorizontalMirroring = doHorizontalMirroring;
            DoInvert = doInvert;
            Rotation = rotation;
            StampSettings = stampSettings;
            DoDemoStamp = doDemoStamp;
            Margins = margins;
            Resolution = resolution;
            PixelSize = pixelSize;
            AreaOfInterest = areaOfInterest;
            FilterChain = filterChain;
            IsPreview = isPreview;
        }
    }
}
