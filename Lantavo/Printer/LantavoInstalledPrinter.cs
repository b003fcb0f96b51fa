/*
 * Serializable model of an installed printer whose setters raise a property-change notification
 * only when the value actually changes. Identity is the numeric Id: Equals and GetHashCode look at
 * nothing else, so two instances with the same Id count as the same printer whatever their other
 * fields. The unit system and the usable media-type slots are derived from PrinterStateInfo. When
 * its printer-specific parts are missing, they fall back to Unknown or to the unfiltered slot
 * list.
 */
using De.Lantavo.Common;
using De.Lantavo.Common.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace De.Lantavo.Printer
{
    public class LantavoInstalledPrinter : LantavoPrinterInfo, ILantavoTarget
    {
        /// <summary>
        /// Marks an unset target; used as the starting value of both default media ids.
        /// </summary>
        public const long InvalidTargetId = -1L;
        /// <summary>
        /// Shared name strings, so that the setters below and any listener comparing PropertyName
        /// use the same text.
        /// </summary>
        public const string PrintServiceIdPropertyName = "PrintServiceId";
        public const string DefaultMonoMediaIdPropertyName = "DefaultMonoMediaId";
        public const string DefaultColorMediaIdPropertyName = "DefaultColorMediaId";
        #region Properties

        private long _id;
        [DataMember]
        public long Id
        {
            get
            {
                return _id;
            }
            set
            {
                if (value != _id)
                {
                    _id = value;
                    OnPropertyChanged("Id");
                }
            }
        }

        private string _displayName;
        [DataMember]
        public string DisplayName
        {
            get
            {
                return _displayName;
            }
            set
            {
                // Ordinal comparison is case-sensitive and treats null and empty as different, so
                // changing only the case of the name still raises a notification.
                if (!string.Equals(_displayName, value, StringComparison.Ordinal))
                {
                    _displayName = value;
                    OnPropertyChanged("DisplayName");
                }
            }
        }

        private string _description;
        [DataMember]
        public string Description
        {
            get
            {
                return _description;
            }
            set
            {
                if (!string.Equals(_description, value, StringComparison.Ordinal))
                {
                    _description = value;
                    OnPropertyChanged("Description");
                }
            }
        }

        private bool _isAvailable;
        [DataMember]
        public bool IsAvailable
        {
            get
            {
                return _isAvailable;
            }
            set
            {
                if (value != _isAvailable)
                {
                    _isAvailable = value;
                    OnPropertyChanged("IsAvailable");
                }
            }
        }
        private bool _isPaused;
        [DataMember]
        public bool IsPaused
        {
            get
            {
                return _isPaused;
            }
            set
            {
                if (value != _isPaused)
                {
                    _isPaused = value;
                    OnPropertyChanged("IsPaused");
                }
            }
        }

        private bool _isInConfiguration;
        [DataMember]
        public bool IsInConfiguration
        {
            get
            {
                return _isInConfiguration;
            }
            set
            {
                if (value != _isInConfiguration)
                {
                    _isInConfiguration = value;
                    OnPropertyChanged("IsInConfiguration");
                }
            }
        }

        private Guid _printServiceId;

        [DataMember]
        public Guid PrintServiceId
        {
            get => _printServiceId;
            set
            {
                // Guid compares by value, so assigning an equal Guid from another source raises
                // nothing.
                if (_printServiceId == value)
                {
                    return;
                }

                _printServiceId = value;
                OnPropertyChanged(PrintServiceIdPropertyName);
            }
        }
        private long _defaultMonoMediaId;


        [DataMember]
        public long DefaultMonoMediaId
        {
            get => _defaultMonoMediaId;
            set
            {
                if (_defaultMonoMediaId == value)
                {
                    return;
                }

                _defaultMonoMediaId = value;
                OnPropertyChanged(DefaultMonoMediaIdPropertyName);
            }
        }
        private long _defaultColorMediaId;


        [DataMember]
        public long DefaultColorMediaId
        {
            get => _defaultColorMediaId;
            set
            {
                if (_defaultColorMediaId == value)
                {
                    return;
                }

                _defaultColorMediaId = value;
                OnPropertyChanged(DefaultColorMediaIdPropertyName);
            }
        }

        /// <summary>
        /// Computed from the printer state and not serialized; false for any unit system other than
        /// Metric, including the Unknown that GetUnitSystem returns when state is missing.
        /// </summary>
        [IgnoreDataMember]
        public bool IsMetric => GetUnitSystem() == LantavoUnitSystem.Metric;

        /// <summary>
        /// Plain auto-property, so assigning it raises no change notification;
        /// AvailableMediaTypeSlots is derived from it again on each read.
        /// </summary>
        [DataMember]
        public LantavoMediaTypeSlots MediaTypeSlots { get; set; }

        [IgnoreDataMember]
        public IEnumerable<LantavoMediaTypeSlot> AvailableMediaTypeSlots
        {
            get
            {
                if (MediaTypeSlots == null)
                {
                    // A new empty list on each read, so callers can enumerate without a null
                    // check.
                    return new List<LantavoMediaTypeSlot>();
                }
                else
                {
                    // PrinterSpecific may be null here, as in GetUnitSystem.
                    if (this.PrinterStateInfo.PrinterSpecific?.PrinterStatePrinterSpecificOpenApi != null)
                    {
                        // Keeps only slots whose Slot value is at most MaximumMediaAdjustment;
                        // with a maximum of 3 and slots 1 to 5 the result is 1, 2, 3. Where is
                        // deferred, so the limit is read again each time the result is enumerated.
                        return MediaTypeSlots.Entry.Where(x => x.Slot <= this.PrinterStateInfo.PrinterSpecific.PrinterStatePrinterSpecificOpenApi.Status.MaximumMediaAdjustment);
                    }
                    return MediaTypeSlots.Entry;
                }
            }
        }

        #endregion

        public LantavoInstalledPrinter()
            : base()
        {
            this._printServiceId = Guid.Empty;
            // Both media ids start at InvalidTargetId, so an unset default reads as -1 rather than
            // 0.
            this._defaultMonoMediaId = InvalidTargetId;
            this._defaultColorMediaId = InvalidTargetId;
        }

        public override string ToString()
        {
            // Returns null when DisplayName has never been set.
            return DisplayName;
        }

        public override bool Equals(object obj)
        {
            LantavoInstalledPrinter printer = obj as LantavoInstalledPrinter;
            if (printer != null)
            {
                return this.Id == printer.Id;
            }
            // Anything that is not a LantavoInstalledPrinter, including null, goes to the base
            // class comparison.
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            // Consistent with Equals, which also uses only Id, so printers with the same Id hash
            // alike.
            return Id.GetHashCode();
        }

        /// <summary>
        /// Each missing level is traced as a warning and leaves Unknown, which IsMetric treats as
        /// not metric. When the OpenApi state is present, the unit system is read from counter A
        /// without further null checks.
        /// </summary>
        private LantavoUnitSystem GetUnitSystem()
        {
            LantavoUnitSystem result = LantavoUnitSystem.Unknown;

            if (PrinterStateInfo.PrinterSpecific != null)
            {
                if (PrinterStateInfo.PrinterSpecific.PrinterStatePrinterSpecificOpenApi != null)
                {
                    result = PrinterStateInfo.PrinterSpecific.PrinterStatePrinterSpecificOpenApi.Counter.CounterA.UnitInfo.UnitSystem;
                }
                else
                {
                    LantavoTracer.TraceWarning(
                        "Cannot determine unit system because 'PrinterStatePrinterSpecificOpenApi' is null. Hence 'IsMetric' will default to 'false'!"
                        );
                }
            }
            else
            {
                LantavoTracer.TraceWarning(
                    "Cannot determine unit system because 'PrinterSpecific' is null, hence 'IsMetric' will default to 'false'!"
                    );
            }

            return result;
        }
    }
}
