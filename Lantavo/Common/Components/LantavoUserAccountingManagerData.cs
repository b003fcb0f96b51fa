using System;
using System.Runtime.Serialization;

using De.Lantavo.Common.Model;


namespace De.Lantavo.Common.Components
{
  /// <summary>
  /// Class holding user configurable data for accounting.
  /// </summary>
  [DataContract]
  public class LantavoUserAccountingManagerData
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="LantavoUserAccountingManagerData"/> class.
    /// </summary>
    public LantavoUserAccountingManagerData()
    {
      // Every accounting option is off by default.
      this.EnforceSecuredPrint = false;
      this.ClearAccountingAfterSubmitPrint = false;
      this.ClearAccountingAfterSubmitCopy = false;
      this.ClearAccountingAfterSubmitScan = false;
    }

    /// <summary>
    /// The property name for <see cref="EnforceSecuredPrint"/>.
    /// </summary>
    public const string EnforceSecuredPrintPropertyName = "EnforceSecuredPrint";

    /// <summary>
    /// Gets or sets a value indicating whether secured print is enforced.
    /// </summary>
    /// <value>
    ///   <c>true</c> if secured print is enforced; otherwise, <c>false</c>.
    /// </value>
    [DataMember]
    public bool EnforceSecuredPrint { get; set; }

    /// <summary>
    /// The property name for <see cref="ClearAccountingAfterSubmitPrint"/>.
    /// </summary>
    public const string ClearAccountingAfterSubmitPrintPropertyName = "ClearAccountingAfterSubmitPrint";

    /// <summary>
    /// Gets or sets a value indicating whether clear accounts after finishing a job.
    /// </summary>
    /// <value>
    /// 	<c>true</c> if clear accounts after finishing a job; otherwise, <c>false</c>.
    /// </value>
    [DataMember(Name = "ClearAccountingAfterSubmit")]
    public bool ClearAccountingAfterSubmitPrint { get; set; }

    /// <summary>
    /// The property name for <see cref="ClearAccountingAfterSubmitCopy"/>.
    /// </summary>
    public const string ClearAccountingAfterSubmitCopyPropertyName = "ClearAccountingAfterSubmitCopy";

    /// <summary>
    /// Gets or sets a value indicating whether clear accounts after finishing a job.
    /// </summary>
    /// <value>
    /// 	<c>true</c> if clear accounts after finishing a job; otherwise, <c>false</c>.
    /// </value>
    [DataMember]
    public bool ClearAccountingAfterSubmitCopy { get; set; }

    /// <summary>
    /// The property name for <see cref="ClearAccountingAfterSubmitScan"/>.
    /// </summary>
    public const string ClearAccountingAfterSubmitScanPropertyName = "ClearAccountingAfterSubmitScan";

    /// <summary>
    /// Gets or sets a value indicating whether clear accounts after finishing a job.
    /// </summary>
    /// <value>
    /// 	<c>true</c> if clear accounts after finishing a job; otherwise, <c>false</c>.
    /// </value>
    [DataMember]
    public bool ClearAccountingAfterSubmitScan { get; set; }

    /// <summary>
    /// Gets the domain settings.
    /// </summary>
    /// <value>The domain settings.</value>
    [DataMember(Name = "DomainSetting", IsRequired = false)]
    public LantavoDomainSetting DomainSetting { get; private set; } = LantavoDomainSetting.Create();

    [OnDeserialized]
    private void OnDeserializedDomainSetting(StreamingContext context)
    {
      if (this.DomainSetting == null)
      {
        this.DomainSetting = LantavoDomainSetting.Create();
      }
    }

    /// <summary>
    /// Gets the field restrictions.
    /// </summary>
    /// <value>
    /// The field restrictions.
    /// </value>
    [DataMember(Name = "FieldRestrictions")]
    public LantavoAccountingFieldRestrictionDictionary FieldRestrictions { get; private set; } = new LantavoAccountingFieldRestrictionDictionary();

    /// <summary>
    /// Merges with the other object
    /// </summary>
    /// <param name="other">The object to merge.</param>
    /// <exception cref="System.ArgumentNullException">other</exception>
    public void Merge(LantavoUserAccountingManagerData other)
    {
      if (other == null)
      {
        throw new ArgumentNullException(nameof(other));
      }
      this.EnforceSecuredPrint = other.EnforceSecuredPrint;
      this.ClearAccountingAfterSubmitPrint = other.ClearAccountingAfterSubmitPrint;
      this.ClearAccountingAfterSubmitCopy = other.ClearAccountingAfterSubmitCopy;
      this.ClearAccountingAfterSubmitScan = other.ClearAccountingAfterSubmitScan;
      // Field restrictions are replaced as a whole, not merged key by key.
      FieldRestrictions.Clear();
      foreach (var fr in other.FieldRestrictions)
      {
        FieldRestrictions.Add(fr.Key, fr.Value);
      }
      // Domain settings are merged in place instead of replaced, so existing references to
      // DomainSetting stay valid.
      DomainSetting.MergeOrInitialize(other.DomainSetting);
    }

    /// <summary>
    /// Merges the setting into this instance.
    /// </summary>
    /// <param name="setting">The setting.</param>
    /// <exception cref="System.ArgumentNullException">setting</exception>
    public void MergeSetting(LantavoUserAccountingSetting setting)
    {
      // The change flags returned by MergeSetting2 are discarded here.
      MergeSetting2(setting);
    }

    /// <summary>
    /// Merges the setting into this instance.
    /// </summary>
    /// <param name="setting">The setting.</param>
    /// <exception cref="System.ArgumentNullException">setting</exception>
    public (bool anySettingChanged, bool domainSettingChanged) MergeSetting2(LantavoUserAccountingSetting setting)
    {
      if (setting == null)
      {
        throw new ArgumentNullException(nameof(setting));
      }

      var anySettingChanged = false;
      var domainSettingChanged = false;
      // Only values present in the setting are applied; null means leave the current value
      // unchanged.
      if (setting.EnforceSecuredPrint.HasValue)
      {
        // The comparison runs before the assignment; swapping them would always report no change.
        anySettingChanged = anySettingChanged || EnforceSecuredPrint != setting.EnforceSecuredPrint.Value;
        this.EnforceSecuredPrint = setting.EnforceSecuredPrint.Value;
      }
      if (setting.ClearAccountingAfterSubmitPrint.HasValue)
      {
        anySettingChanged = anySettingChanged || ClearAccountingAfterSubmitPrint != setting.ClearAccountingAfterSubmitPrint.Value;
        this.ClearAccountingAfterSubmitPrint = setting.ClearAccountingAfterSubmitPrint.Value;
      }
      if (setting.ClearAccountingAfterSubmitCopy.HasValue)
      {
        anySettingChanged = anySettingChanged || ClearAccountingAfterSubmitCopy != setting.ClearAccountingAfterSubmitCopy.Value;
        this.ClearAccountingAfterSubmitCopy = setting.ClearAccountingAfterSubmitCopy.Value;
      }
      if (setting.ClearAccountingAfterSubmitScan.HasValue)
      {
        anySettingChanged = anySettingChanged || ClearAccountingAfterSubmitScan != setting.ClearAccountingAfterSubmitScan.Value;
        this.ClearAccountingAfterSubmitScan = setting.ClearAccountingAfterSubmitScan.Value;
      }
      // Domain changes are tracked apart from the rest so callers can react only to domain
      // changes.
      domainSettingChanged = MergeSetting2DomainSetting(setting, domainSettingChanged);
      if (domainSettingChanged)
      {
        // Change notification is raised once after all domain fields are merged, not once per
        // field.
        DomainSetting.OnObjectChanged();
        anySettingChanged = true;
      }
      // Field restrictions are only added or overwritten; keys missing from the setting are kept.
      anySettingChanged = MergeSetting2FieldRestrictions(setting, anySettingChanged);
      return (anySettingChanged, domainSettingChanged);
    }

    private bool MergeSetting2DomainSetting(LantavoUserAccountingSetting setting, bool domainSettingChanged)
    {
      if (setting.DomainServerPollingInterval.HasValue)
      {
        domainSettingChanged = domainSettingChanged || !(DomainSetting.ServerPollingInterval == setting.DomainServerPollingInterval);
        DomainSetting.ServerPollingInterval = setting.DomainServerPollingInterval.Value;
      }
      if (setting.DomainServerName != null)
      {
        domainSettingChanged = domainSettingChanged || (DomainSetting.ServerName != setting.DomainServerName);
        DomainSetting.ServerName = setting.DomainServerName;
      }
      if (setting.DomainContainer != null)
      {
        domainSettingChanged = domainSettingChanged || (DomainSetting.Container != setting.DomainContainer);
        DomainSetting.Container = setting.DomainContainer;
      }
      if (setting.DomainAllowAuthenticateByCard.HasValue)
      {
        domainSettingChanged = domainSettingChanged || !(DomainSetting.AllowAuthenticateByCard == setting.DomainAllowAuthenticateByCard);
        DomainSetting.AllowAuthenticateByCard = setting.DomainAllowAuthenticateByCard.Value;
      }
      if (setting.DomainSslUsage.HasValue)
      {
        domainSettingChanged = domainSettingChanged || !(DomainSetting.SslUsage == setting.DomainSslUsage);
        DomainSetting.SslUsage = setting.DomainSslUsage.Value;
      }
      if (setting.DomainUserName != null)
      {
        domainSettingChanged = domainSettingChanged || (DomainSetting.UserName != setting.DomainUserName);
        DomainSetting.UserName = setting.DomainUserName;
      }
      if (setting.DomainPasswordEncrypted != null)
      {
        // Encrypted password, salt, nonce and public key are each applied only when given, so
        // leaving them out of a setting keeps the stored password.
        domainSettingChanged = domainSettingChanged || (DomainSetting.PasswordEncrypted != setting.DomainPasswordEncrypted);
        DomainSetting.PasswordEncrypted = setting.DomainPasswordEncrypted;
      }
      if (setting.DomainPasswordSalt != null)
      {
        domainSettingChanged = domainSettingChanged || !(DomainSetting.PasswordSalt == setting.DomainPasswordSalt);
        DomainSetting.PasswordSalt = setting.DomainPasswordSalt;
      }
      if (setting.DomainPasswordNonce != null)
      {
        domainSettingChanged = domainSettingChanged || !(DomainSetting.PasswordNonce == setting.DomainPasswordNonce);
        DomainSetting.PasswordNonce = setting.DomainPasswordNonce;
      }
      if (setting.DomainPasswordPublicKey != null)
      {
        domainSettingChanged = domainSettingChanged || (DomainSetting.PasswordPublicKey != setting.DomainPasswordPublicKey);
        DomainSetting.PasswordPublicKey = setting.DomainPasswordPublicKey;
      }
      domainSettingChanged = MergeSetting2DomainSettingDomainGroupToRole(setting, domainSettingChanged);
      domainSettingChanged = MergeSetting2DomainSettingDomainAttributeToProperty(setting, domainSettingChanged);

      return domainSettingChanged;
    }

    private bool MergeSetting2DomainSettingDomainAttributeToProperty(LantavoUserAccountingSetting setting, bool domainSettingChanged)
    {
      // now treat domain attribute to property
      if (setting.DomainAttributeToPropertyDictionary != null &&
        setting.DomainAttributeToPropertyDictionaryIsValid)
      {
        if (DomainSetting.MergeAttributeToPropertyDictionary(setting.DomainAttributeToPropertyDictionary))
        {
          domainSettingChanged = true;
        }
      }

      return domainSettingChanged;
    }

    private bool MergeSetting2DomainSettingDomainGroupToRole(LantavoUserAccountingSetting setting, bool domainSettingChanged)
    {
      // now treat domain role settings
      if (setting.DomainGroupToRoleDictionary != null
          && setting.DomainGroupToRoleDictionaryIsValid)
      {
        if (DomainSetting.MergeGroupToRoleDictionary(setting.DomainGroupToRoleDictionary))
        {
          domainSettingChanged = true;
        }
      }

      return domainSettingChanged;
    }

    private bool MergeSetting2FieldRestrictions(LantavoUserAccountingSetting setting, bool anySettingChanged)
    {
      foreach (var item in setting.FieldRestriction)
      {
        // A new key counts as a change; an existing key counts only if its value differs.
        anySettingChanged = anySettingChanged || !this.FieldRestrictions.ContainsKey(item.Key) || !(FieldRestrictions[item.Key] == item.Value);
        this.FieldRestrictions[item.Key] = item.Value;
      }
      return anySettingChanged;
    }

    /// <summary>
    /// Makes the setting.
    /// </summary>
    /// <param name="includePassword">if set to <c>true</c> [include password].</param>
    public LantavoUserAccountingSetting MakeSetting(bool includePassword)
    {
      var setting = new LantavoUserAccountingSetting()
      {
        EnforceSecuredPrint = this.EnforceSecuredPrint,
        ClearAccountingAfterSubmitPrint = this.ClearAccountingAfterSubmitPrint,
        ClearAccountingAfterSubmitCopy = this.ClearAccountingAfterSubmitCopy,
        ClearAccountingAfterSubmitScan = this.ClearAccountingAfterSubmitScan,
        DomainServerPollingInterval = this.DomainSetting.ServerPollingInterval,
        DomainServerName = this.DomainSetting.ServerName,
        DomainContainer = this.DomainSetting.Container,
        DomainAllowAuthenticateByCard = this.DomainSetting.AllowAuthenticateByCard,
        DomainSslUsage = this.DomainSetting.SslUsage,
        DomainUserName = this.DomainSetting.UserName,
        DomainGroupToRoleDictionaryIsValid = true,
        DomainAttributeToPropertyDictionaryIsValid = true,
      };
      // Without the password fields, merging this setting back leaves the stored password
      // untouched, because null fields are skipped.
      if (includePassword)
      {
        setting.DomainPasswordEncrypted = this.DomainSetting.PasswordEncrypted;
        setting.DomainPasswordSalt = this.DomainSetting.PasswordSalt;
        setting.DomainPasswordNonce = this.DomainSetting.PasswordNonce;
        setting.DomainPasswordPublicKey = this.DomainSetting.PasswordPublicKey;
      }
      foreach (var groupToRole in this.DomainSetting.GroupToRoleDictionary)
      {
        setting.DomainGroupToRoleDictionary[groupToRole.Key] = groupToRole.Value;
      }
      foreach (var attributeToProperty in this.DomainSetting.AttributeToPropertyDictionary)
      {
        setting.DomainAttributeToPropertyDictionary[attributeToProperty.Key] = attributeToProperty.Value;
      }
      foreach (var item in FieldRestrictions)
      {
        setting.FieldRestriction[item.Key] = item.Value;
      }

      return setting;
    }
  }
}
