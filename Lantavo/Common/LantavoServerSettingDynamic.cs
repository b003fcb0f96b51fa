using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace De.Lantavo.Common
{
    /// <summary>
    /// Reprents settings for the print management server that more frequently changes and need to be updated separately from the Database.xml.
    /// Instance of the class is part of <see cref="LantavoServerSetting"/>.
    /// </summary>
    [DataContract]
    public class LantavoServerSettingDynamic : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets or sets a <see cref="Boolean"/> indicating whether the job manager is paused.
        /// If true the job manager will wait till this value is changed back to <c>false</c>.
        /// </summary>
        public const String IsJobManagerPausedPropertyName = "IsJobManagerPaused";

        private Boolean _isJobManagerPaused;
        /// <summary>
        /// The setter raises PropertyChanged only when the value actually changes. A Merge from an
        /// equal object therefore raises nothing.
        /// </summary>
        [DataMember]
        public Boolean IsJobManagerPaused
        {
            get
            {
                return _isJobManagerPaused;
            }
            
            set
            {
                if (_isJobManagerPaused == value)
                {
                    return;
                }

                _isJobManagerPaused = value;
                // The name comes from the public constant, so subscribers can compare against the
                // constant instead of a literal.
                this.OnPropertyChanged(IsJobManagerPausedPropertyName);
            }
        }


        /// <summary>
        /// Gets or sets whether the queues queues should be cleaned up when the printsystem server starts.
        /// </summary>
        public const String CleanPendingQueueAtStartupPropertyName = "CleanPendingQueueAtStartup";
        private Boolean _cleanPendingQueueAtStartup;
        [DataMember]
        public Boolean CleanPendingQueueAtStartup
        {
            get
            {
                return _cleanPendingQueueAtStartup;
            }
            set
            {
                if (_cleanPendingQueueAtStartup == value)
                {
                    return;
                }

                _cleanPendingQueueAtStartup = value;
                OnPropertyChanged(CleanPendingQueueAtStartupPropertyName);
            }
        }


        /// <summary>
        /// Holds the license ID
        /// </summary>
        public const String KeyCodePropertyName = "KeyCode";
        private String _keyCode;
        [DataMember]
        public String KeyCode
        {
            get
            {
                return _keyCode;
            }
            set
            {
                // Ordinal string comparison; replacing an empty string with null counts as a
                // change and notifies.
                if (_keyCode == value)
                {
                    return;
                }

                _keyCode = value;
                OnPropertyChanged(KeyCodePropertyName);
            }
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="LantavoServerSettingDynamic"/> class.
        /// </summary>
        public LantavoServerSettingDynamic()
        {
            // DataContractSerializer does not run constructors, so these defaults do not apply on
            // deserialization. A KeyCode missing from the data stays null.
            this._keyCode = String.Empty;
            this._isJobManagerPaused = false;
            this._cleanPendingQueueAtStartup = false;
        }
        /// <summary>
        /// Merges the specified <see cref="LantavoServerSettingDynamic"/> to this <see cref="LantavoServerSettingDynamic"/>.
        /// </summary>
        /// <param name="other">
        /// The other <see cref="LantavoServerSettingDynamic"/>.
        /// </param>
        public void Merge(LantavoServerSettingDynamic other)
        {
            if (other == null)
            {
                throw new ArgumentNullException("other");
            }

            // Each value goes through its setter, so every one that differs raises its own
            // notification, in this order.
            this.KeyCode = other.KeyCode;
            this.IsJobManagerPaused = other.IsJobManagerPaused;
            this.CleanPendingQueueAtStartup = other.CleanPendingQueueAtStartup;
        }


        /// <summary>
        /// Occurs when a value of a property is changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Notifies that a property is changed.
        /// </summary>
        /// <param name="propertyName">Indicates the for the changed property.</param>
        protected virtual void OnPropertyChanged(String propertyName)
        {
            PropertyChanged.Raise(this, new PropertyChangedEventArgs(propertyName));
        }

    }
}
