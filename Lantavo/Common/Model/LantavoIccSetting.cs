namespace De.Lantavo.Common.Model
{
    using System;
    using System.Runtime.Serialization;
    using System.ComponentModel;

    /// <summary>
    /// This is a value holder of ICC Profile settings. It is used by LantavoFileJobEntry.
    /// </summary>
    [DataContract(IsReference = true)]
    public class LantavoIccSetting : INotifyPropertyChanged, ILantavoValueEquatable<LantavoIccSetting>, ILantavoValueEqualizable<LantavoIccSetting>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="value"></param>
        /// <exception cref="ArgumentNullException">thrown if <paramref name="value"/> is <c>null</c></exception>
        public LantavoIccSetting(LantavoIccSetting value) : this()
        {
            // this() has already applied the defaults, and the values below overwrite them.
            if (value == null)
            {
                throw new ArgumentNullException(nameof(value));
            }
            // Assignments go through the setters, so each value that differs from the default
            // raises PropertyChanged.
            RenderingIntent = value.RenderingIntent;
            RgbUseEmbeddedProfile = value.RgbUseEmbeddedProfile;
            RgbInputProfileId = value.RgbInputProfileId;
            CmykUseEmbeddedProfile = value.CmykUseEmbeddedProfile;
            CmykInputProfileId = value.CmykInputProfileId;
            LabProfileId = value.LabProfileId;
            GreyProfileId = value.GreyProfileId;
            DisableColorManagementForDeviceCmyk = value.DisableColorManagementForDeviceCmyk;
            EnableOverprint = value.EnableOverprint;
            UseFastColor = value.UseFastColor;
            UseX3Profile = value.UseX3Profile;
        }

        /// <summary>
        /// Tests if the other <see cref="LantavoIccSetting"/> has an equal content as this.
        /// </summary>
        /// <param name="other"></param>
        /// <returns>true if all properties of the other object are equal to the state of this.</returns>
        /// <exception cref="ArgumentNullException">thrown if <paramref name="other"/> is <c>null</c></exception>
        public bool ValueEquals(LantavoIccSetting other)
        {
            // Unlike the ContentEquals overloads, this throws on null instead of returning false.
            if (other == null)
            {
                throw new ArgumentNullException(nameof(other));
            }
            // All eleven settings are compared whatever the colour space, so this is stricter than
            // ContentEquals for RGB, LAB and GRAY.
            return RenderingIntent == other.RenderingIntent &&
                RgbUseEmbeddedProfile == other.RgbUseEmbeddedProfile &&
                RgbInputProfileId == other.RgbInputProfileId &&
                CmykUseEmbeddedProfile == other.CmykUseEmbeddedProfile &&
                CmykInputProfileId == other.CmykInputProfileId &&
                LabProfileId == other.LabProfileId &&
                GreyProfileId == other.GreyProfileId &&
                DisableColorManagementForDeviceCmyk == other.DisableColorManagementForDeviceCmyk &&
                EnableOverprint == other.EnableOverprint &&
                UseFastColor == other.UseFastColor &&
                UseX3Profile == other.UseX3Profile;
        }

        /// <summary>
        /// Check if the 'physical' contents of this and the other instance are equal.
        /// Depending on the provided <see cref="LantavoColorManagementColorSpace"/> only the corresponding parts of
        /// <paramref name="other"/> and <c>this</c> are compared.
        /// </summary>
        /// <param name="other">Another <see cref="LantavoIccSetting"/> for comparison.</param>
        /// <param name="colorManagementColorSpace">Only properties belonging to this color space are compared.</param>
        /// <returns>
        /// True if all settings of this instance are equal to those of <paramref name="other"/>, otherwise false.
        /// </returns>
        public bool ContentEquals(LantavoIccSetting other, LantavoColorManagementColorSpace colorManagementColorSpace)
        {
            // A null argument gives false here, while ValueEquals(other) throws for null.
            if (other == null)
            {
                return false;
            }
            if (object.ReferenceEquals(this, other))
            {
                return true;
            }
            // An instance of a derived class never equals a LantavoIccSetting here, even with
            // identical settings.
            if (GetType() != other.GetType())
            {
                return false;
            }
            var result = true;
            // ContentEquals only compares the settings that belong to the given colour space, so
            // two instances can be equal for one space and unequal for another.
            switch (colorManagementColorSpace)
            {
                // The RGB case compares the rendering intent, both embedded-profile flags and all
                // four profile ids. It leaves out the device CMYK, overprint, fast colour and X3
                // flags, so settings that differ only in those count as equal for RGB.
                case LantavoColorManagementColorSpace.RGB:
                    result &= RenderingIntent == other.RenderingIntent;
                    result &= RgbUseEmbeddedProfile == other.RgbUseEmbeddedProfile;
                    result &= RgbInputProfileId == other.RgbInputProfileId;
                    result &= CmykUseEmbeddedProfile == other.CmykUseEmbeddedProfile;
                    result &= CmykInputProfileId == other.CmykInputProfileId;
                    result &= LabProfileId == other.LabProfileId;
                    result &= GreyProfileId == other.GreyProfileId;
                    break;

                case LantavoColorManagementColorSpace.CMYK:
                    result &= RenderingIntent == other.RenderingIntent;
                    result &= RgbUseEmbeddedProfile == other.RgbUseEmbeddedProfile;
                    result &= RgbInputProfileId == other.RgbInputProfileId;
                    result &= CmykUseEmbeddedProfile == other.CmykUseEmbeddedProfile;
                    result &= CmykInputProfileId == other.CmykInputProfileId;
                    result &= LabProfileId == other.LabProfileId;
                    result &= GreyProfileId == other.GreyProfileId;
                    result &= DisableColorManagementForDeviceCmyk == other.DisableColorManagementForDeviceCmyk;
                    result &= EnableOverprint == other.EnableOverprint;
                    result &= UseFastColor == other.UseFastColor;
                    result &= UseX3Profile == other.UseX3Profile;
                    break;

                // LAB and GRAY compare nothing. Any two non-null instances of the same type are
                // equal for these spaces, even when LabProfileId or GreyProfileId differ.
                case LantavoColorManagementColorSpace.LAB:
                    break;

                case LantavoColorManagementColorSpace.GRAY:
                    break;

                // A value outside the four named spaces, such as an integer cast to the enum,
                // gives false. The same instance already returned true above.
                default:
                    result = false;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Check if the 'physical' contents of this and the other instance are equal.
        /// Depending on the provided <see cref="LantavoColorManagementColorSpace"/> only the corresponding parts of
        /// <paramref name="unitaryOther"/> and <c>this</c> are compared.
        /// </summary>
        /// <param name="unitaryOther">Another <see cref="LantavoUnitaryIccSetting"/> for comparison.</param>
        /// <param name="colorManagementColorSpace">Only properties belonging to this color space are compared.</param>
        /// <returns>
        /// True if all settings of this instance are equal to those of <paramref name="unitaryOther"/>, otherwise false.
        /// </returns>
        public bool ContentEquals(LantavoUnitaryIccSetting unitaryOther, LantavoColorManagementColorSpace colorManagementColorSpace)
        {
            // There is no reference or type shortcut here because the argument is a different
            // type. Every comparison runs against the unitary values.
            if (unitaryOther == null)
            {
                return false;
            }
            var result = true;
            switch (colorManagementColorSpace)
            {
                case LantavoColorManagementColorSpace.RGB:
                    // A nullable flag that is unset (null) on the unitary side counts as unequal.
                    // Because of the && chain, later checks are skipped once one fails.
                    result = result && unitaryOther.RgbUseEmbeddedProfile.HasValue && unitaryOther.RgbUseEmbeddedProfile.Value == RgbUseEmbeddedProfile;
                    result = result && unitaryOther.RgbInputProfileId == RgbInputProfileId;
                    result = result && unitaryOther.CmykUseEmbeddedProfile.HasValue && unitaryOther.CmykUseEmbeddedProfile.Value == CmykUseEmbeddedProfile;
                    result = result && unitaryOther.CmykInputProfileId == CmykInputProfileId;
                    result = result && unitaryOther.LabProfileId == LabProfileId;
                    result = result && unitaryOther.GreyProfileId == GreyProfileId;
                    result = result && unitaryOther.RenderingIntent == RenderingIntent;
                    break;

                case LantavoColorManagementColorSpace.CMYK:
                    result = result && unitaryOther.RgbUseEmbeddedProfile.HasValue && unitaryOther.RgbUseEmbeddedProfile.Value == RgbUseEmbeddedProfile;
                    result = result && unitaryOther.RgbInputProfileId == RgbInputProfileId;
                    result = result && unitaryOther.CmykUseEmbeddedProfile.HasValue && unitaryOther.CmykUseEmbeddedProfile.Value == CmykUseEmbeddedProfile;
                    result = result && unitaryOther.CmykInputProfileId == CmykInputProfileId;
                    result = result && unitaryOther.LabProfileId == LabProfileId;
                    result = result && unitaryOther.GreyProfileId == GreyProfileId;
                    result = result && unitaryOther.RenderingIntent == RenderingIntent;
                    // In the CMYK case the four CMYK-only flags must also be set and equal. Any of
                    // them left null makes the whole result false.
                    result = result && unitaryOther.DisableColorManagementForDeviceCmyk.HasValue && DisableColorManagementForDeviceCmyk == unitaryOther.DisableColorManagementForDeviceCmyk.Value;
                    result = result && unitaryOther.EnableOverprint.HasValue && EnableOverprint == unitaryOther.EnableOverprint.Value;
                    result = result && unitaryOther.UseFastColor.HasValue && UseFastColor == unitaryOther.UseFastColor.Value;
                    result = result && unitaryOther.UseX3Profile.HasValue && UseX3Profile == unitaryOther.UseX3Profile.Value;
                    break;

                // As in the other overload, LAB and GRAY return true for any non-null argument.
                case LantavoColorManagementColorSpace.LAB:
                    break;

                case LantavoColorManagementColorSpace.GRAY:
                    break;

                default:
                    result = false;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Copies the content from a source entry to this
        /// </summary>
        /// <param name="sourceEntry"></param>
        /// <returns></returns>
        public bool CopyContentFrom(LantavoIccSetting sourceEntry)
        {
            // A null source throws here, while the equality methods that take a LantavoIccSetting
            // and a colour space return false for null.
            if (sourceEntry == null)
            {
                throw new ArgumentNullException(nameof(sourceEntry));
            }
            // Each property raises PropertyChanged as soon as it is assigned, so a handler can see
            // a partly copied state. The method always returns true once the null check passes.
            RenderingIntent = sourceEntry.RenderingIntent;
            RgbUseEmbeddedProfile = sourceEntry.RgbUseEmbeddedProfile;
            RgbInputProfileId = sourceEntry.RgbInputProfileId;
            CmykUseEmbeddedProfile = sourceEntry.CmykUseEmbeddedProfile;
            CmykInputProfileId = sourceEntry.CmykInputProfileId;
            LabProfileId = sourceEntry.LabProfileId;
            GreyProfileId = sourceEntry.GreyProfileId;
            DisableColorManagementForDeviceCmyk = sourceEntry.DisableColorManagementForDeviceCmyk;
            EnableOverprint = sourceEntry.EnableOverprint;
            UseFastColor = sourceEntry.UseFastColor;
            UseX3Profile = sourceEntry.UseX3Profile;
            return true;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public LantavoIccSetting()
        {
            AdditionalLantavoIccSettingInitialization();
        }

        /// <summary>
        /// Only the parameterless constructor runs this. DataContractSerializer does not call
        /// constructors, so a deserialized instance skips it, and members missing from the payload
        /// stay 0 or false instead of -1 or true.
        /// </summary>
        private void AdditionalLantavoIccSettingInitialization()
        {
            // RenderingIntent is set through its property and raises PropertyChanged if Auto
            // differs from the enum's default value. The other members are assigned to their
            // fields directly and raise nothing.
            RenderingIntent = LantavoRenderingIntent.Auto;
            _rgbUseEmbeddedProfile = false;
            // -1 is the initial value of all four profile ids. The equality methods compare it
            // like any other id.
            _rgbInputProfileId = -1;
            _cmykUseEmbeddedProfile = false;
            _cmykInputProfileId = -1;
            _labProfileId = -1;
            _greyProfileId = -1;
            _useX3Profile = false;
            _useFastColor = false;
            // These two flags start as true. A new instance therefore differs from one whose
            // fields were left at default(bool).
            _disableColorManagementForDeviceCmyk = true;
            _enableOverprint = true;
        }

        /// <summary>
        /// DataMember sits on the properties, not on the fields, so a serializer writes and reads
        /// through these setters. On read, each setter raises PropertyChanged whenever the incoming
        /// value differs from the current field.
        /// </summary>
        private int _rgbInputProfileId;
        /// <summary>
        /// Input profile to be used for RGB-Colors.
        /// </summary>
        [DataMember]
        public int RgbInputProfileId
        {
            get { return _rgbInputProfileId; }
            set
            {
                // The event fires only on an actual change; assigning the current value raises
                // nothing. The string passed must match the property name for listeners to match
                // the update, and the same holds for every setter below.
                if (_rgbInputProfileId != value)
                {
                    _rgbInputProfileId = value;
                    RaisePropertyChanged("RgbInputProfileId");
                }
            }
        }

        private int _cmykInputProfileId;
        /// <summary>
        /// Input profile to be used for CMYK-Colors.
        /// </summary>
        [DataMember]
        public int CmykInputProfileId
        {
            get { return _cmykInputProfileId; }
            set
            {
                if (_cmykInputProfileId != value)
                {
                    _cmykInputProfileId = value;
                    RaisePropertyChanged("CmykInputProfileId");
                }
            }
        }

        private bool _rgbUseEmbeddedProfile;
        /// <summary>
        /// Flag to instruct the usage of the embedded profile of RGB-Colors, if any present in the input data.
        /// </summary>
        [DataMember]
        public bool RgbUseEmbeddedProfile
        {
            get { return _rgbUseEmbeddedProfile; }
            set
            {
                if (_rgbUseEmbeddedProfile != value)
                {
                    _rgbUseEmbeddedProfile = value;
                    RaisePropertyChanged("RgbUseEmbeddedProfile");
                }
            }
        }

        private bool _cmykUseEmbeddedProfile;
        /// <summary>
        /// Flag to instruct the usage of the embedded profile of CMYK-Colors, if any present in the input data.
        /// </summary>
        [DataMember]
        public bool CmykUseEmbeddedProfile
        {
            get { return _cmykUseEmbeddedProfile; }
            set
            {
                if (_cmykUseEmbeddedProfile != value)
                {
                    _cmykUseEmbeddedProfile = value;
                    RaisePropertyChanged("CmykUseEmbeddedProfile");
                }
            }
        }

        private LantavoRenderingIntent _renderingIntent;
        /// <summary>
        /// Rendering Intent to use.
        /// </summary>
        [DataMember]
        public LantavoRenderingIntent RenderingIntent
        {
            get { return _renderingIntent; }
            set
            {
                if (_renderingIntent != value)
                {
                    _renderingIntent = value;
                    RaisePropertyChanged("RenderingIntent");
                }
            }
        }

        private bool _useFastColor;
        /// <summary>
        /// Shall the the <see cref="LantavoColorSpace.DeviceN"/> data that match the corresponding output color space's colorants been processed be processed directly
        /// in that color space without color conversion. Setting this to false causes all DeviceN data to be converted to the internal working space.
        /// </summary>
        [DataMember]
        public bool UseFastColor
        {
            get { return _useFastColor; }
            set
            {
                if (_useFastColor != value)
                {
                    _useFastColor = value;
                    RaisePropertyChanged("UseFastColor");
                }
            }
        }

        private bool _useX3Profile;
        /// <summary>
        /// Use internal LANTAVO X3 Profile
        /// </summary>
        [DataMember]
        public bool UseX3Profile
        {
            get { return _useX3Profile; }
            set
            {
                if (_useX3Profile != value)
                {
                    _useX3Profile = value;
                    RaisePropertyChanged("UseX3Profile");
                }
            }
        }


        private bool _disableColorManagementForDeviceCmyk;
        /// <summary>
        /// When <c>true</c> device CMYK colors from the input data will not be treated as coming from the input profile in CMYK mode.
        /// </summary>
        [DataMember]
        public bool DisableColorManagementForDeviceCmyk
        {
            get { return _disableColorManagementForDeviceCmyk; }
            set
            {
                if (_disableColorManagementForDeviceCmyk != value)
                {
                    _disableColorManagementForDeviceCmyk = value;
                    RaisePropertyChanged("DisableColorManagementForDeviceCmyk");
                }
            }
        }

        private bool _enableOverprint;
        /// <summary>
        /// Shall overprint be enabled?
        /// </summary>
        [DataMember]
        public bool EnableOverprint
        {
            get { return _enableOverprint; }
            set
            {
                if (_enableOverprint != value)
                {
                    _enableOverprint = value;
                    RaisePropertyChanged("EnableOverprint");
                }
            }
        }

        private int _labProfileId;
        /// <summary>
        /// Id for LAB-Profile
        /// </summary>
        [DataMember]
        public int LabProfileId
        {
            get { return _labProfileId; }
            set
            {
                if (_labProfileId != value)
                {
                    _labProfileId = value;
                    RaisePropertyChanged("LabProfileId");
                }
            }
        }

        private int _greyProfileId;
        /// <summary>
        /// Id for Grey-Profile
        /// </summary>
        [DataMember]
        public int GreyProfileId
        {
            get { return _greyProfileId; }
            set
            {
                if (_greyProfileId != value)
                {
                    _greyProfileId = value;
                    RaisePropertyChanged("GreyProfileId");
                }
            }
        }

        /// <summary>
        /// No longer used, use value semantics via <see cref="ILantavoValueEquatable{LantavoIccSetting}.ContentEquals(LantavoIccSetting,LantavoColorManagementColorSpace)"/>
        /// </summary>
        /// <returns></returns>
        public virtual bool ValueEquals(LantavoIccSetting other, bool ignoreId)
        {
            // This overload returns false for null, while ValueEquals(other) throws.
            if (other == null)
            {
                return false;
            }
            if (object.ReferenceEquals(other, this))
            {
                return true;
            }
            // As in ContentEquals, instances of different runtime types are never equal here.
            if (other.GetType() != this.GetType())
            {
                return false;
            }

            // The same eleven settings as ValueEquals(other) are checked, returning at the first
            // mismatch.
            if (RgbInputProfileId != other.RgbInputProfileId)
            {
                return false;
            }

            if (CmykInputProfileId != other.CmykInputProfileId)
            {
                return false;
            }

            if (LabProfileId != other.LabProfileId)
            {
                return false;
            }

            if (GreyProfileId != other.GreyProfileId)
            {
                return false;
            }

            if (RgbUseEmbeddedProfile != other.RgbUseEmbeddedProfile)
            {
                return false;
            }

            if (CmykUseEmbeddedProfile != other.CmykUseEmbeddedProfile)
            {
                return false;
            }

            if (RenderingIntent != other.RenderingIntent)
            {
                return false;
            }

            if (UseFastColor != other.UseFastColor)
            {
                return false;
            }

            if (UseX3Profile != other.UseX3Profile)
            {
                return false;
            }

            if (DisableColorManagementForDeviceCmyk != other.DisableColorManagementForDeviceCmyk)
            {
                return false;
            }

            if (EnableOverprint != other.EnableOverprint)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Sets all properties of this instance to the values of <paramref name="other"/>.
        /// No longer used, use value semantics via <see cref="ILantavoValueEqualizable{LantavoIccSetting}"/>
        /// </summary>
        /// <param name="other"></param>
        /// <param name="actionWhenRemoved">Ignored.</param>
        public void ValueEqualizeTo(LantavoIccSetting other, Action<object> actionWhenRemoved)
        {
            // Null throws here, matching CopyContentFrom and the copy constructor.
            if (other == null)
            {
                throw new ArgumentNullException(nameof(other));
            }

            // The assignments run in a different order than in CopyContentFrom, and
            // PropertyChanged notifications follow this order.
            RgbInputProfileId = other.RgbInputProfileId;
            CmykInputProfileId = other.CmykInputProfileId;
            LabProfileId = other.LabProfileId;
            GreyProfileId = other.GreyProfileId;
            RgbUseEmbeddedProfile = other.RgbUseEmbeddedProfile;
            CmykUseEmbeddedProfile = other.CmykUseEmbeddedProfile;
            RenderingIntent = other.RenderingIntent;
            UseFastColor = other.UseFastColor;
            UseX3Profile = other.UseX3Profile;
            DisableColorManagementForDeviceCmyk = other.DisableColorManagementForDeviceCmyk;
            EnableOverprint = other.EnableOverprint;
        }

        /// <summary>
        /// Occurs when a property value changes
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Called when a property value changes
        /// </summary>
        /// <param name="propertyName">Name of the changed property</param>
        protected void RaisePropertyChanged(string propertyName)
        {
            // The event's delegate is passed by value, so the helper receives the handler list as
            // it stands at this call.
            LantavoNewToolsPortable.Raise(this.PropertyChanged, this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
