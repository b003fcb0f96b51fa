/*
 * Keeps a scanner's name, serial number, firmware version, resolution range, size limits, color
 * depths and feature flags as bindable properties. Every setter compares the incoming value with
 * its backing field. Only when they differ does it store the value and call OnPropertyChanged,
 * whose CallerMemberName parameter fills in the setter's property name, so a listener hears one
 * event per real change. Merge pushes all twelve values of another instance through these same
 * setters. Merging an identical instance therefore raises no events, and merging one that differs
 * in two properties raises exactly two.
 */
using System;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using De.Lantavo.Common;
using De.Lantavo.Scanner;

namespace JalmeNix
{

    /// <summary>
    /// Listeners subscribe to PropertyChanged and are notified only through OnPropertyChanged, so a
    /// new property needs the same compare, store, notify setter before bindings can see its
    /// changes.
    /// </summary>
    public class LantavoScannerInformation : INotifyPropertyChanged
    {

        /// <summary>   Gets or sets the display name of the scanner.</summary>
        public string DisplayName
        {
            get
            {
                return _displayName;
            }

            set
            {
                // String != compares content, not references, so assigning an equal string from
                // another source raises nothing, while assigning null over the initial empty
                // string counts as a change.
                if (_displayName != value)
                {
                    _displayName = value;
                    // With no argument the compiler passes "DisplayName" as the property name;
                    // calling OnPropertyChanged from a helper method instead would report the
                    // helper's name.
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets the PhysicalResolutionX of the scanner.
        /// </summary>
        public double PhysicalResolutionX
        {
            get
            {
                return _physicalResolutionX;
            }

            set
            {
                // Double inequality is exact, so 300.0 versus 300.0000001 counts as a change, and
                // NaN never equals itself, so assigning NaN raises the event on every assignment.
                if (_physicalResolutionX != value)
                {
                    _physicalResolutionX = value;
                    OnPropertyChanged();
                }
            }
        }

        private double _physicalResolutionX;


        /// <summary>   Gets or sets the minimum resolution of the scanner.</summary>
        public double MinimumResolutionX
        {
            get
            {
                return _minimumResolutionX;
            }

            set
            {
                if (_minimumResolutionX != value)
                {
                    _minimumResolutionX = value;
                    OnPropertyChanged();
                }
            }
        }
        private double _minimumResolutionX;

        /// <summary>   Gets or sets the maximum resolution of the scanner.</summary>
        public double MaximumResolutionX
        {
            get
            {
                return _maximumResolutionX;
            }

            set
            {
                if (_maximumResolutionX != value)
                {
                    _maximumResolutionX = value;
                    OnPropertyChanged();
                }
            }
        }
        private double _maximumResolutionX;

        /// <summary>   Gets or sets the color depth supported by the scanner.</summary>
        public LantavoScannerColorDepth ColorDepths
        {
            get
            {
                return _colorDepths;
            }

            set
            {
                if (_colorDepths != value)
                {
                    _colorDepths = value;
                    OnPropertyChanged();
                }
            }
        }
        private LantavoScannerColorDepth _colorDepths;

        /// <summary>   Gets or sets the firmware version.  </summary>

        public string FirmwareVersion
        {
            get
            {
                return _firmwareVersion;
            }

            set
            {
                if (_firmwareVersion != value)
                {
                    _firmwareVersion = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>   Gets or sets the maximum length.   </summary>
        /// <value> The maximum length. </value>
        public double MaximumLength
        {
            get
            {
                return _maximumLength;
            }

            set
            {
                if (_maximumLength != value)
                {
                    _maximumLength = value;
                    OnPropertyChanged();
                }
            }
        }
        private double _maximumLength;

        /// <summary>   Gets or sets the maximum width.  </summary>
        /// <value> The maximum width.</value>
        public double MaximumWidth
        {
            get
            {
                return _maximumWidth;
            }

            set
            {
                if (_maximumWidth != value)
                {
                    _maximumWidth = value;
                    OnPropertyChanged();
                }
            }
        }
        private double _maximumWidth;

        /// <summary>   Gets or sets a value indicating whether the scanner supports an advanced paper detection system.  </summary>
        /// <value> True if it is advanced paper size detection system, false if not.</value>
        public bool IsAdvancedPaperSizeDetectionSystem
        {
            get
            {
                return _isAdvancedPaperSizeDetectionSystem;
            }

            set
            {
                if (_isAdvancedPaperSizeDetectionSystem != value)
                {
                    _isAdvancedPaperSizeDetectionSystem = value;
                    OnPropertyChanged();
                }
            }
        }
        private bool _isAdvancedPaperSizeDetectionSystem;

        /// <summary>
        /// The backing field for this property, like those for DisplayName and FirmwareVersion, is
        /// declared near the end of the class with an empty-string default.
        /// </summary>
        public string SerialNumber
        {
            get
            {
                return _serialNumber;
            }

            set
            {
                if (_serialNumber != value)
                {
                    _serialNumber = value;
                    OnPropertyChanged();
                }
            }
        }

        public bool ScanSpeedSlowAvailable
        {
            get
            {
                return _scanSpeedSlowAvailable;
            }

            set
            {
                if (_scanSpeedSlowAvailable != value)
                {
                    _scanSpeedSlowAvailable = value;
                    OnPropertyChanged();
                }
            }
        }
        private bool _scanSpeedSlowAvailable;

        public bool WhiteNormalizationAvailable
        {
            get
            {
                return _whiteNormalizationAvailable;
            }

            set
            {
                if (_whiteNormalizationAvailable != value)
                {
                    _whiteNormalizationAvailable = value;
                    OnPropertyChanged();
                }
            }
        }        
        private bool _whiteNormalizationAvailable;

        /// <summary>
        /// A null argument throws before any property is touched, so a failed call leaves this
        /// instance unchanged; otherwise values are copied in the listed order, which is also the
        /// order in which listeners receive change events.
        /// </summary>
        public void Merge(LantavoScannerInformation other)
        {
            if (other == null)
            {
                throw new ArgumentNullException(nameof(other));
            }
            DisplayName = other.DisplayName;
            ColorDepths= other.ColorDepths;
            PhysicalResolutionX= other.PhysicalResolutionX;
            MinimumResolutionX = other.MinimumResolutionX;
            MaximumResolutionX = other.MaximumResolutionX;
            FirmwareVersion=other.FirmwareVersion;
            MaximumLength = other.MaximumLength;
            MaximumWidth= other.MaximumWidth;
            IsAdvancedPaperSizeDetectionSystem= other.IsAdvancedPaperSizeDetectionSystem;
            SerialNumber = other.SerialNumber;
            ScanSpeedSlowAvailable = other.ScanSpeedSlowAvailable;
            WhiteNormalizationAvailable = other.WhiteNormalizationAvailable;
        }

        /// <summary>
        /// Starting at string.Empty means the three string getters return non-null values until
        /// null is assigned explicitly, and a first assignment of an empty string raises no event.
        /// </summary>
        private string _displayName=string.Empty;
        private string _firmwareVersion = string.Empty;
        private string _serialNumber = string.Empty;

        /// <summary>
        /// Raised only from OnPropertyChanged; Merge reaches it through the property setters rather
        /// than directly.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Protected so a derived class can notify for its own properties; CallerMemberName makes
        /// the name default to the calling member when no argument is passed.
        /// </summary>
        protected void OnPropertyChanged([CallerMemberName]string propertyName=null)
        {
            // A new PropertyChangedEventArgs is built on every call and handed to the Raise helper
            // on the event, together with this instance as sender.
            PropertyChanged.Raise(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
