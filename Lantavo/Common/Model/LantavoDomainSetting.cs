namespace De.Lantavo.Common.Model
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.Serialization;

    /// <summary>
    /// The settings of the domain (LDAP) server users are authenticated against.
    /// </summary>
    [DataContract]
    public class LantavoDomainSetting
    {
        /// <summary>
        /// Occurs when the setting was changed as a whole (see <see cref="OnObjectChanged"/>).
        /// </summary>
        public event EventHandler ObjectChanged;

        /// <summary>
        /// Creates a setting with the default values.
        /// </summary>
        public static LantavoDomainSetting Create()
        {
            return new LantavoDomainSetting();
        }

        /// <summary>
        /// Gets or sets the polling interval of the domain server.
        /// </summary>
        [DataMember]
        public int ServerPollingInterval { get; set; }

        /// <summary>
        /// Gets or sets the domain server name.
        /// </summary>
        [DataMember]
        public string ServerName { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the domain container.
        /// </summary>
        [DataMember]
        public string Container { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets whether users may log on by card.
        /// </summary>
        [DataMember]
        public bool AllowAuthenticateByCard { get; set; }

        /// <summary>
        /// Gets or sets the SSL usage.
        /// </summary>
        [DataMember]
        public LantavoSslUsage SslUsage { get; set; }

        /// <summary>
        /// Gets or sets the user name used to read the domain.
        /// </summary>
        [DataMember]
        public string UserName { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the encrypted password of the user.
        /// </summary>
        [DataMember]
        public string PasswordEncrypted { get; set; }

        /// <summary>
        /// Gets or sets the salt of the password.
        /// </summary>
        [DataMember]
        public byte[] PasswordSalt { get; set; }

        /// <summary>
        /// Gets or sets the nonce of the password.
        /// </summary>
        [DataMember]
        public byte[] PasswordNonce { get; set; }

        /// <summary>
        /// Gets or sets the public key the password is encrypted for.
        /// </summary>
        [DataMember]
        public string PasswordPublicKey { get; set; }

        /// <summary>
        /// Gets or sets the mapping of domain groups to roles.
        /// </summary>
        [DataMember]
        public Dictionary<string, string> GroupToRoleDictionary { get; set; } = new Dictionary<string, string>();

        /// <summary>
        /// Gets or sets the mapping of domain attributes to user properties.
        /// </summary>
        [DataMember]
        public Dictionary<string, string> AttributeToPropertyDictionary { get; set; } = new Dictionary<string, string>();

        /// <summary>
        /// Takes the values of <paramref name="other"/>, or the default values when it is <c>null</c>.
        /// </summary>
        public void MergeOrInitialize(LantavoDomainSetting other)
        {
            other = other ?? Create();
            ServerPollingInterval = other.ServerPollingInterval;
            ServerName = other.ServerName;
            Container = other.Container;
            AllowAuthenticateByCard = other.AllowAuthenticateByCard;
            SslUsage = other.SslUsage;
            UserName = other.UserName;
            PasswordEncrypted = other.PasswordEncrypted;
            PasswordSalt = other.PasswordSalt;
            PasswordNonce = other.PasswordNonce;
            PasswordPublicKey = other.PasswordPublicKey;
            MergeGroupToRoleDictionary(other.GroupToRoleDictionary);
            MergeAttributeToPropertyDictionary(other.AttributeToPropertyDictionary);
        }

        /// <summary>
        /// Takes the whole group to role mapping.
        /// </summary>
        /// <returns><c>true</c> if the mapping changed.</returns>
        public bool MergeGroupToRoleDictionary(Dictionary<string, string> groupToRole)
        {
            GroupToRoleDictionary = GroupToRoleDictionary ?? new Dictionary<string, string>();
            return MergeDictionary(GroupToRoleDictionary, groupToRole);
        }

        /// <summary>
        /// Takes the whole attribute to property mapping.
        /// </summary>
        /// <returns><c>true</c> if the mapping changed.</returns>
        public bool MergeAttributeToPropertyDictionary(Dictionary<string, string> attributeToProperty)
        {
            AttributeToPropertyDictionary = AttributeToPropertyDictionary ?? new Dictionary<string, string>();
            return MergeDictionary(AttributeToPropertyDictionary, attributeToProperty);
        }

        /// <summary>
        /// Raises <see cref="ObjectChanged"/>.
        /// </summary>
        public void OnObjectChanged()
        {
            ObjectChanged?.Invoke(this, EventArgs.Empty);
        }

        private static bool MergeDictionary(Dictionary<string, string> target, Dictionary<string, string> source)
        {
            source = source ?? new Dictionary<string, string>();
            if (target.Count == source.Count && source.All(x => target.TryGetValue(x.Key, out var value) && value == x.Value))
            {
                return false;
            }
            target.Clear();
            foreach (var item in source)
            {
                target.Add(item.Key, item.Value);
            }
            return true;
        }
    }
}
