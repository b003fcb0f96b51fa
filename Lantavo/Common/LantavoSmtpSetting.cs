using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace De.Lantavo.Common
{
    /// <summary>
    /// Represents the Smtp sever setting.
    /// </summary>
    [DataContract]
    public class LantavoSmtpSetting : INotifyPropertyChanged
    {
        // The default SMTP/SSL port number
        public const UInt16 SmtpPortSsl = 587;

        // The default SMTP/no-SSL port number
        public const UInt16 SmtpPortPlain = 25;

        // Regex to check email addresses
        public const String EmailRegex = @"^[\w!#$%&'*+\-/=?\^_`{|}~]+(\.[\w!#$%&'*+\-/=?\^_`{|}~]+)*@((([\-\w]+\.)+[a-zA-Z]{2,4})|(([0-9]{1,3}\.){3}[0-9]{1,3}))$";

        /// <summary>
        /// Stores SMTP Property UseSSL.
        /// </summary>
        public const String UseSslPropertyName = "UseSsl";
        private Boolean _useSsl;
        /// <summary>
        /// Gets or sets whether SSL should be encrypted.
        /// </summary>
        [DataMember]
        public Boolean UseSsl
        {
            get
            {
                return _useSsl;
            }
            set
            {
                // Like every setter here, this raises PropertyChanged only on an actual change, so
                // Merge notifies only for values that differ.
                if (value != _useSsl)
                {
                    _useSsl = value;
                    this.OnPropertyChanged(UseSslPropertyName);
                }
            }
        }

        /// <summary>
        /// Stores SMTP Port number.
        /// </summary>
        public const String PortNumberPropertyName = "PortNumber";
        /// <summary>
        /// Defaults to the plain port, matching UseSsl starting false. Switching UseSsl does not
        /// change the port; callers choose SmtpPortSsl themselves.
        /// </summary>
        private UInt16 _portNumber = SmtpPortPlain;
        /// <summary>
        /// Gets or sets the SMTP Port number.
        /// </summary>
        [DataMember]
        public UInt16 PortNumber
        {
            get
            {
                return _portNumber;
            }
            set
            {
                if (value != _portNumber)
                {
                    _portNumber = value;
                    this.OnPropertyChanged(PortNumberPropertyName);
                }
            }
        }

        /// <summary>
        /// Stores SMTP Servername.
        /// </summary>
        public const String ServerNamePropertyName = "ServerName";
        /// <summary>
        /// Field initializers do not run on DataContract deserialization. Members missing from the
        /// data stay null or 0, not these defaults.
        /// </summary>
        private String _serverName = String.Empty;
        /// <summary>
        /// Gets or sets the SMTP Servername.
        /// </summary>
        [DataMember]
        public String ServerName
        {
            get
            {
                return _serverName;
            }
            set
            {
                if (value != _serverName)
                {
                    _serverName = value;
                    this.OnPropertyChanged(ServerNamePropertyName);
                }
            }
        }

        /// <summary>
        /// Stores SMTP Username.
        /// </summary>
        public const String UserNamePropertyName = "UserName";
        private String _userName = String.Empty;
        /// <summary>
        /// Gets or sets the SMTP Username.
        /// </summary>
        [DataMember]
        public String UserName
        {
            get
            {
                return _userName;
            }
            set
            {
                if (value != _userName)
                {
                    _userName = value;
                    this.OnPropertyChanged(UserNamePropertyName);
                }
            }
        }

        /// <summary>
        /// Stores Property Password.
        /// </summary>
        public const String PasswordPropertyName = "Password";
        /// <summary>
        /// Gets or sets the Password and encrypts it in EncryptedPassword.
        /// </summary>
        public String Password
        {
            get
            {
                // Password is not a data member. Only the encrypted form is stored and serialized,
                // and it is decrypted on every read.
                return LantavoNewToolsPortable.SimpleDecrypt(this.EncryptedPassword);
            }
            set
            {
                // Routed through EncryptedPassword, so both notifications come from that one
                // setter and only when the encrypted text changes.
                this.EncryptedPassword = LantavoNewToolsPortable.SimpleEncrypt(value);
            }
        }

        /// <summary>
        /// Stores SMTP Property Encrypted Password.
        /// </summary>
        public const String EncryptedPasswordPropertyName = "EncryptedPassword";
        /// <summary>
        /// No initializer: this stays null until a password is set.
        /// </summary>
        private String _encryptedPassword;
        /// <summary>
        /// Gets or sets the encrypted Password.
        /// </summary>
        [DataMember]
        public String EncryptedPassword
        {
            get
            {
                return _encryptedPassword;
            }
            set
            {
                if (_encryptedPassword != value)
                {
                    _encryptedPassword = value;
                    this.OnPropertyChanged(EncryptedPasswordPropertyName);
                    // Password is derived from this field, so it is announced as changed whenever
                    // the encrypted form changes.
                    this.OnPropertyChanged(PasswordPropertyName);
                }
            }
        }

        /// <summary>
        /// Stores SMTP Property Sendername.
        /// </summary>
        public const String SenderNamePropertyName = "SenderName";
        private String _senderName = String.Empty;
        /// <summary>
        /// Gets or sets the Sendername.
        /// </summary>
        [DataMember]
        public String SenderName
        {
            get
            {
                return _senderName;
            }
            set
            {
                if (value != _senderName)
                {
                    _senderName = value;
                    this.OnPropertyChanged(SenderNamePropertyName);
                }
            }
        }


        /// <summary>
        /// Merges other Smtp setting into the current.
        /// </summary>
        /// <param name="other">
        /// The SMTP servertype to merge.
        /// </param>
        public void Merge(LantavoSmtpSetting other)
        {
            if (other == null)
            {
                throw new ArgumentNullException("other");
            }

            this.ServerName = other.ServerName;
            this.SenderName = other.SenderName;
            this.PortNumber = other.PortNumber;
            this.UserName = other.UserName;
            // Copied through Password rather than EncryptedPassword, so the other value is
            // decrypted and then encrypted again here.
            this.Password = other.Password;
            this.UseSsl = other.UseSsl;
        }

        /// <summary>
        /// Checks if the LantavoSmtpSetting is valid.
        /// </summary>
        /// <returns><c>true</c> if server name and sender name are set and the port number is positive; otherwise <c>false</c>.</returns>
        public Boolean Valid()
        {
            // PortNumber is unsigned, so "> 0" only excludes 0. User name and password are not
            // required to be valid.
            return !String.IsNullOrWhiteSpace(this.ServerName) &&
                   !String.IsNullOrWhiteSpace(this.SenderName) &&
                   this.PortNumber > 0;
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
    }
}
