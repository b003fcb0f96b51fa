namespace JalroVel
{
    using System;
    using System.Collections.Generic;
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;
    using System.Diagnostics;
    using De.Lantavo.Common;
    using CalleVia;
    using De.Lantavo.Scanner;

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://tempuri.org/LantavoXml.xsd")]
    [System.Xml.Serialization.XmlRootAttribute("ScannerInfoNG", Namespace = "http://tempuri.org/LantavoXml.xsd", IsNullable = false)]
    public class LantavoScannerInfoNG
    {
        private bool _doEjectAfterScan;

        private LantavoHeader _header;

        private De.Lantavo.Common.Model.LantavoSizeTuple _minimumSize;

        private De.Lantavo.Common.Model.LantavoSizeTuple _maximumSize;

        private De.Lantavo.Common.Model.LantavoScannerResolution _resolution;

        private LantavoGamma _gamma;

        private LantavoAvailableProperty _whiteNormalizationAvailability;

        private LantavoAvailableProperty _slowSpeedAvailability;

        private LantavoAvailableProperty _rewindAfterScanAvailability;

        private LantavoSloppySizeDetection _sloppySizeDetection;

        private string _vendorIdentification;

        private string _productIdentification;

        private string _displayName;

        private De.Lantavo.Common.Model.LantavoScannerIconKey _iconKey;

        private int _identifier;

        private LantavoDorrelorStiDeviceType _dorrelorDeviceType;

        private string _dorrelorDeviceName;

        private LantavoScannerColorDepth _colorDepth;

        private double _widthInMillimeter;

        private int _bufferSizeInKilobyte;

        private int _pollingTimeInMilliseconds;

        private System.Nullable<int> _interfaceVersion;

        private string _resourceDirectory;

        private string _driverDirectory;

        private string _iccFileNameColor;

        private string _serialNumber;

        private string _firmwareVersion;

        private string _imageFileName;

        private System.Nullable<LantavoDorrelorOriginalFormat> _originalFormat;

        private System.Nullable<System.DateTime> _lastCalibrationTimeStamp;

        [XmlIgnore]
        public bool IsNullScanner { get; set; }

        [XmlIgnore]
        public bool StartButtonIsEnabled { get; set; }

        [XmlIgnore]
        public bool DoSlowScan { get; set; }

        [XmlIgnore]
        public bool DoAutomaticWidthDetection { get; set; }

        /// <summary>
        /// Returns the user or the value retrieved from the scanner (rewind available), whereas
        /// if software is not able to rewind, the own behavior is returned.
        /// </summary>
        [XmlIgnore]
        public bool DoEjectAfterScan
        {
            get
            {
                return this._doEjectAfterScan || this.RewindAfterScanAvailability?.Available == false;
            }

            set
            {
                this._doEjectAfterScan = value;
            }
        }

        [XmlIgnore]
        public De.Lantavo.Common.Model.LantavoInstalled Installed { get; set; }

        [XmlIgnore]
        public string CurrentFirmwareVersion { get; set; }

        [XmlIgnore]
        public string CurrentSerialNumber { get; set; }

        [XmlIgnore]
        public LantavoPaperSystem PaperSystem
        {
            get
            {
                return this.SloppySizeDetection?.PaperSystem ?? default(LantavoPaperSystem);
            }

            set
            {
                if (this.SloppySizeDetection != null)
                {
                    this.SloppySizeDetection.PaperSystem = value;
                }
            }
        }

        public LantavoScannerInfoNG(
            string vendorIdentification,
            string productIdentification,
            int identifier,
            string displayName,
            LantavoDorrelorStiDeviceType dorrelorDeviceType,
            string dorrelorDeviceName,
            string iccFileNameColor,
            double widthInMillimeter,
            int interfaceVersion,
            int bufferSizeInKilobyte,
            LantavoDorrelorOriginalFormat originalFormat,
            LantavoGammaType gammaMethod,
            double gammaValue,
            double gammaSlope,
            int pollingTimeInMilliseconds,
            De.Lantavo.Common.Model.LantavoScannerIconKey iconKey,
            double physicalResolutionInDotsPerInch,
            double minimalResolutionInDotsPerInch,
            double maximalResolutionInDotsPerInch,
            double minimumPaperWidthInMillimeter,
            double maximumPaperWidthInMillimeter,
            double minimumPaperLengthInMillimeter,
            double maximumPaperLengthInMillimeter,
            string driverDirectory,
            string resourceDirectory,
            string whiteNormalizationAvailabilityMinimalVersion,
            string slowSpeedAvailabilityMinimalVersion,
            string ejectAfterScanAvailabilityMinimalVersion,
            LantavoWidthsTable sourceWidths,
            System.Collections.ObjectModel.ReadOnlyCollection<LantavoNamedWidthsTable> destinationWidthsTable)
        {
            this.VendorIdentification = vendorIdentification;
            this.ProductIdentification = productIdentification;
            this.Identifier = identifier;
            this.DisplayName = displayName;
            this.DorrelorDeviceType = dorrelorDeviceType;
            this.DorrelorDeviceName = dorrelorDeviceName;
            this.IccFileNameColor = iccFileNameColor;
            this.WidthInMillimeter = widthInMillimeter;
            this.InterfaceVersion = interfaceVersion;
            this.BufferSizeInKilobyte = bufferSizeInKilobyte;
            this.OriginalFormat = originalFormat;
            this.Gamma = new LantavoGamma
            {
                Method = gammaMethod,
                Value = gammaValue,
                Slope = gammaSlope
            };
            this.PollingTimeInMilliseconds = pollingTimeInMilliseconds;
            this.IconKey = iconKey;
            this.Resolution = new De.Lantavo.Common.Model.LantavoScannerResolution
            {
                PhysicalResolution = new De.Lantavo.Common.Model.LantavoScannerResolutionTuple(physicalResolutionInDotsPerInch),
                MinimalResolution = new De.Lantavo.Common.Model.LantavoScannerResolutionTuple(minimalResolutionInDotsPerInch),
                MaximalResolution = new De.Lantavo.Common.Model.LantavoScannerResolutionTuple(maximalResolutionInDotsPerInch)
            };
            this.MinimumSize = new De.Lantavo.Common.Model.LantavoSizeTuple
            {
                X = minimumPaperWidthInMillimeter,
                Y = minimumPaperLengthInMillimeter
            };
            this.MaximumSize = new De.Lantavo.Common.Model.LantavoSizeTuple
            {
                X = maximumPaperWidthInMillimeter,
                Y = maximumPaperLengthInMillimeter
            };
            this.DriverDirectory = driverDirectory;

            this.WhiteNormalizationAvailability = new LantavoAvailableProperty();
            this.WhiteNormalizationAvailability.Set(whiteNormalizationAvailabilityMinimalVersion);
            this.SlowSpeedAvailability = new LantavoAvailableProperty();
            this.SlowSpeedAvailability.Set(slowSpeedAvailabilityMinimalVersion);
            this.RewindAfterScanAvailability = new LantavoAvailableProperty();
            this.RewindAfterScanAvailability.Set(ejectAfterScanAvailabilityMinimalVersion);

            this.ResourceDirectory = resourceDirectory;
            this.SloppySizeDetection = new LantavoSloppySizeDetection
            {
                SourceWidths = sourceWidths,
                DestinationWidthsTable = new List<LantavoNamedWidthsTable>(destinationWidthsTable)
            };
            this.LastCalibrationTimeStamp = DateTime.MinValue;
        }

        public override string ToString()
        {
            return $@"{DisplayName} ({Installed})";
        }

        public LantavoScannerInfoNG()
        {
            this._gamma = new LantavoGamma();
            this._resolution = new De.Lantavo.Common.Model.LantavoScannerResolution();
            this._maximumSize = new De.Lantavo.Common.Model.LantavoSizeTuple();
            this._header = new LantavoHeader();
        }

        /// <remarks/>
        [XmlElement(Order = 0)]
        public LantavoHeader Header
        {
            get
            {
                return this._header;
            }
            set
            {
                this._header = value;
            }
        }

        /// <remarks/>
        [XmlElement(Order = 1)]
        public De.Lantavo.Common.Model.LantavoSizeTuple MinimumSize
        {
            get
            {
                return this._minimumSize;
            }
            set
            {
                this._minimumSize = value;
            }
        }

        /// <remarks/>
        [XmlElement(Order = 2)]
        public De.Lantavo.Common.Model.LantavoSizeTuple MaximumSize
        {
            get
            {
                return this._maximumSize;
            }
            set
            {
                this._maximumSize = value;
            }
        }

        /// <remarks/>
        [XmlElement(Order = 3)]
        public De.Lantavo.Common.Model.LantavoScannerResolution Resolution
        {
            get
            {
                return this._resolution;
            }
            set
            {
                this._resolution = value;
            }
        }

        /// <remarks/>
        [XmlElement(Order = 4)]
        public LantavoGamma Gamma
        {
            get
            {
                return this._gamma;
            }
            set
            {
                this._gamma = value;
            }
        }

        /// <remarks/>
        [XmlElement(Order = 5)]
        public LantavoAvailableProperty WhiteNormalizationAvailability
        {
            get
            {
                return this._whiteNormalizationAvailability;
            }
            set
            {
                this._whiteNormalizationAvailability = value;
            }
        }

        /// <remarks/>
        [XmlElement(Order = 6)]
        public LantavoAvailableProperty SlowSpeedAvailability
        {
            get
            {
                return this._slowSpeedAvailability;
            }
            set
            {
                this._slowSpeedAvailability = value;
            }
        }

        /// <remarks/>
        [XmlElement(Order = 7)]
        public LantavoAvailableProperty RewindAfterScanAvailability
        {
            get
            {
                return this._rewindAfterScanAvailability;
            }
            set
            {
                this._rewindAfterScanAvailability = value;
            }
        }

        /// <remarks/>
        [XmlElement(Order = 8)]
        public LantavoSloppySizeDetection SloppySizeDetection
        {
            get
            {
                return this._sloppySizeDetection;
            }
            set
            {
                this._sloppySizeDetection = value;
            }
        }

        /// <remarks/>
        [XmlAttribute]
        public string VendorIdentification
        {
            get
            {
                return this._vendorIdentification;
            }
            set
            {
                this._vendorIdentification = value;
            }
        }

        /// <remarks/>
        [XmlAttribute]
        public string ProductIdentification
        {
            get
            {
                return this._productIdentification;
            }
            set
            {
                this._productIdentification = value;
            }
        }

        /// <remarks/>
        [XmlAttribute]
        public string DisplayName
        {
            get
            {
                return this._displayName;
            }
            set
            {
                this._displayName = value;
            }
        }

        /// <remarks/>
        [XmlAttribute]
        public De.Lantavo.Common.Model.LantavoScannerIconKey IconKey
        {
            get
            {
                return this._iconKey;
            }
            set
            {
                this._iconKey = value;
            }
        }

        /// <remarks/>
        [XmlAttribute]
        public int Identifier
        {
            get
            {
                return this._identifier;
            }
            set
            {
                this._identifier = value;
            }
        }

        /// <remarks/>
        [XmlAttribute]
        public LantavoDorrelorStiDeviceType DorrelorDeviceType
        {
            get
            {
                return this._dorrelorDeviceType;
            }
            set
            {
                this._dorrelorDeviceType = value;
            }
        }

        /// <remarks/>
        [XmlAttribute]
        public string DorrelorDeviceName
        {
            get
            {
                return this._dorrelorDeviceName;
            }
            set
            {
                this._dorrelorDeviceName = value;
            }
        }

        /// <remarks/>
        [XmlAttribute]
        public LantavoScannerColorDepth ColorDepth
        {
            get
            {
                return this._colorDepth;
            }
            set
            {
                this._colorDepth = value;
            }
        }

        /// <remarks/>
        [XmlAttribute]
        public double WidthInMillimeter
        {
            get
            {
                return this._widthInMillimeter;
            }
            set
            {
                this._widthInMillimeter = value;
            }
        }

        /// <remarks/>
        [XmlAttribute]
        public int BufferSizeInKilobyte
        {
            get
            {
                return this._bufferSizeInKilobyte;
            }
            set
            {
                this._bufferSizeInKilobyte = value;
            }
        }

        /// <remarks/>
        [XmlAttribute]
        public int PollingTimeInMilliseconds
        {
            get
            {
                return this._pollingTimeInMilliseconds;
            }
            set
            {
                this._pollingTimeInMilliseconds = value;
            }
        }

        /// <remarks/>
        [XmlAttribute]
        public int InterfaceVersion
        {
            get
            {
                if (this._interfaceVersion.HasValue)
                {
                    return this._interfaceVersion.Value;
                }

                return default(int);
            }
            set
            {
                this._interfaceVersion = value;
            }
        }

        /// <remarks/>
        [XmlIgnore]
        public bool InterfaceVersionSpecified
        {
            get
            {
                return this._interfaceVersion.HasValue;
            }
            set
            {
                if (value == false)
                {
                    this._interfaceVersion = null;
                }
            }
        }

        /// <remarks/>
        [XmlAttribute]
        public string ResourceDirectory
        {
            get
            {
                return this._resourceDirectory;
            }
            set
            {
                this._resourceDirectory = value;
            }
        }

        /// <remarks/>
        [XmlAttribute]
        public string DriverDirectory
        {
            get
            {
                return this._driverDirectory;
            }
            set
            {
                this._driverDirectory = value;
            }
        }

        /// <remarks/>
        [XmlAttribute]
        public string IccFileNameColor
        {
            get
            {
                return this._iccFileNameColor;
            }
            set
            {
                this._iccFileNameColor = value;
            }
        }

        /// <remarks/>
        [XmlAttribute]
        public string SerialNumber
        {
            get
            {
                return this._serialNumber;
            }
            set
            {
                this._serialNumber = value;
            }
        }

        /// <remarks/>
        [XmlAttribute]
        public string FirmwareVersion
        {
            get
            {
                return this._firmwareVersion;
            }
            set
            {
                this._firmwareVersion = value;
            }
        }

        /// <remarks/>
        [XmlAttribute]
        public string ImageFileName
        {
            get
            {
                return this._imageFileName;
            }
            set
            {
                this._imageFileName = value;
            }
        }

        /// <remarks/>
        [XmlAttribute]
        public LantavoDorrelorOriginalFormat OriginalFormat
        {
            get
            {
                if (this._originalFormat.HasValue)
                {
                    return this._originalFormat.Value;
                }

                return default(LantavoDorrelorOriginalFormat);
            }
            set
            {
                this._originalFormat = value;
            }
        }

        /// <remarks/>
        [XmlIgnore]
        public bool OriginalFormatSpecified
        {
            get
            {
                return this._originalFormat.HasValue;
            }
            set
            {
                if (value == false)
                {
                    this._originalFormat = null;
                }
            }
        }

        /// <remarks/>
        [XmlAttribute]
        public System.DateTime LastCalibrationTimeStamp
        {
            get
            {
                if (this._lastCalibrationTimeStamp.HasValue)
                {
                    return this._lastCalibrationTimeStamp.Value;
                }

                return default(System.DateTime);
            }
            set
            {
                this._lastCalibrationTimeStamp = value;
            }
        }

        /// <remarks/>
        [XmlIgnore]
        public bool LastCalibrationTimeStampSpecified
        {
            get
            {
                return this._lastCalibrationTimeStamp.HasValue;
            }
            set
            {
                if (value == false)
                {
                    this._lastCalibrationTimeStamp = null;
                }
            }
        }
    }
}
