using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace De.Lantavo.Common
{
    /// <summary>
    /// Network monitoring (SNMP) settings with change notification. Each setter raises
    /// PropertyChanged only on a real change, and Merge copies every member through those setters.
    /// </summary>
    [DataContract]
    public class LantavoSnmpSetting : INotifyPropertyChanged
    {
        #region USED CONSTANTS

        /// <summary>
        /// These constants only seed the fields in the constructor, so changing one affects new
        /// instances only. 161 is the standard SNMP agent port.
        /// </summary>
        private const Int32 USED_PORT_NUMBER = 161;
        private const Int32 MINIMUM_PROTOCOL_VERSION = 1;
        private const String COMMUNITY_NAME = "public";
        private const String ENGINE_ID = "Zentrova.Controller";
        private const String USER_NAME = "admin";
        private const String PASSWORD = "admin";
        private const LantavoSnmpUserAuthenticationProtocol USER_AUTHENTICATION_PROTOCOL = LantavoSnmpUserAuthenticationProtocol.Sha1;
        private const LantavoSnmpUserPrivacyProtocol USER_PRIVACY_PROTOCOL = LantavoSnmpUserPrivacyProtocol.Aes256;
        #endregion

        /// <summary>
        /// Stores SnmpPortPropertyName.
        /// </summary>
        public const String PortPropertyName = "Port";
        private Int32 _port;
        /// <summary>
        /// Gets or sets the SnmpPort of the file.
        /// </summary>
        [DataMember]
        public Int32 Port
        {
            get
            {
                return _port;
            }
            set
            {
                if (value != _port)
                {
                    _port = value;
                    this.OnPropertyChanged(PortPropertyName);
                }
            }
        }
        /// <summary>
        /// Stores MinimumAcceptedProtocolVersionPropertyName.
        /// </summary>
        public const String MinimumAcceptedProtocolVersionPropertyName = "MinimumAcceptedProtocolVersion";
        private Int32 _minimumAcceptedProtocolVersion;
        /// <summary>
        /// Gets or sets the minimum accepted protocol version of the file.
        /// </summary>
        [DataMember]
        public Int32 MinimumAcceptedProtocolVersion
        {
            get
            {
                return _minimumAcceptedProtocolVersion;
            }
            set
            {
                if (value != _minimumAcceptedProtocolVersion)
                {
                    _minimumAcceptedProtocolVersion = value;
                    OnPropertyChanged(MinimumAcceptedProtocolVersionPropertyName);
                }
            }
        }
        /// <summary>
        /// Stores CommunityPropertyName.
        /// </summary>
        public const String CommunityPropertyName = "Community";
        private String _community;
        /// <summary>
        /// Gets or sets the Community of the file.
        /// </summary>
        [DataMember]
        public String Community
        {
            get
            {
                return _community;
            }
            set
            {
                if (value != _community)
                {
                    _community = value;
                    OnPropertyChanged(CommunityPropertyName);
                }
            }
        }
        /// <summary>
        /// Stores EngineIdPropertyName.
        /// </summary>
        public const String EngineIdPropertyName = "EngineId";
        private String _engineId;
        /// <summary>
        /// Gets or sets the EngineId of the file.
        /// </summary>
        [DataMember]
        public String EngineId
        {
            get
            {
                return _engineId;
            }
            set
            {
                if (value != _engineId)
                {
                    _engineId = value;
                    OnPropertyChanged(EngineIdPropertyName);
                }
            }
        }
        /// <summary>
        /// Stores UsernamePropertyName.
        /// </summary>
        public const String UsernamePropertyName = "Username";
        private String _username;
        /// <summary>
        /// Gets or sets the Username of the file.
        /// </summary>
        [DataMember]
        public String Username
        {
            get
            {
                return _username;
            }
            set
            {
                if (value != _username)
                {
                    _username = value;
                    OnPropertyChanged(UsernamePropertyName);
                }
            }
        }
        /// <summary>
        /// Stores PasswordPropertyName.
        /// </summary>
        public const String PasswordPropertyName = "Password";
        private String _password;
        /// <summary>
        /// Gets or sets the Password of the file.
        /// </summary>
        [DataMember]
        public String Password
        {
            get
            {
                return _password;
            }
            set
            {
                if (value != _password)
                {
                    _password = value;
                    OnPropertyChanged(PasswordPropertyName);
                }
            }
        }
        /// <summary>
        /// Stores UserAuthenticationProtocolPropertyName.
        /// </summary>
        public const String UserAuthenticationProtocolPropertyName = "UserAuthenticationProtocol";
        private LantavoSnmpUserAuthenticationProtocol _userAuthenticationProtocol;
        /// <summary>
        /// Gets or sets the UserAuthenticationProtocol of the file.
        /// </summary>
        [DataMember]
        public LantavoSnmpUserAuthenticationProtocol UserAuthenticationProtocol
        {
            get
            {
                return _userAuthenticationProtocol;
            }
            set
            {
                // Enums compare by value, and values outside the defined members are stored as
                // given.
                if (value != _userAuthenticationProtocol)
                {
                    _userAuthenticationProtocol = value;
                    OnPropertyChanged(UserAuthenticationProtocolPropertyName);
                }
            }
        }
        /// <summary>
        /// Stores UserPrivacyProtocolPropertyName.
        /// </summary>
        public const String UserPrivacyProtocolPropertyName = "UserPrivacyProtocol";
        private LantavoSnmpUserPrivacyProtocol _userPrivacyProtocol;
        /// <summary>
        /// Gets or sets the UserPrivacyProtocol of the file.
        /// </summary>
        [DataMember]
        public LantavoSnmpUserPrivacyProtocol UserPrivacyProtocol
        {
            get
            {
                return _userPrivacyProtocol;
            }
            set
            {
                if (value != _userPrivacyProtocol)
                {
                    _userPrivacyProtocol = value;
                    OnPropertyChanged(UserPrivacyProtocolPropertyName);
                }
            }
        }

        /// <summary>
        /// Fields are assigned directly, so construction raises no PropertyChanged.
        /// DataContractSerializer skips this constructor, so members missing from the data stay
        /// null or zero instead of these defaults.
        /// </summary>
        public LantavoSnmpSetting()
        {
            _port = USED_PORT_NUMBER;
            _minimumAcceptedProtocolVersion = MINIMUM_PROTOCOL_VERSION;
            _community = COMMUNITY_NAME;
            _engineId = ENGINE_ID;
            _username = USER_NAME;
            _password = PASSWORD;
            _userAuthenticationProtocol = USER_AUTHENTICATION_PROTOCOL;
            _userPrivacyProtocol = USER_PRIVACY_PROTOCOL;
        }


        /// <summary>
        /// Occurs when a value of a property is changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Notifies that a property is changed.
        /// </summary>
        /// <param name="e">Contains the string for the changed property.</param>
        protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            // Setters use the string overload below, which raises the event directly. Overriding
            // this method does not intercept their notifications.
            PropertyChanged.Raise(this, e);
        }

        /// <summary>
        /// Notifies that a property is changed.
        /// </summary>
        /// <param name="propertyName">Indicates the for the changed property.</param>
        protected void OnPropertyChanged(String propertyName)
        {
            PropertyChanged.Raise(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Throws ArgumentNullException for null. Every member is copied through its setter, so
        /// each one that differs raises one notification, in the order below.
        /// </summary>
        public void Merge(LantavoSnmpSetting other)
        {
            if (other == null)
            {
                throw new ArgumentNullException("other");
            }

            this.Port = other.Port;
            this.MinimumAcceptedProtocolVersion = other.MinimumAcceptedProtocolVersion;
            this.Community = other.Community;
            this.EngineId = other.EngineId;
            this.Username = other.Username;
            this.Password = other.Password;
            this.UserAuthenticationProtocol = other.UserAuthenticationProtocol;
            this.UserPrivacyProtocol = other.UserPrivacyProtocol;
        }
    }
}
