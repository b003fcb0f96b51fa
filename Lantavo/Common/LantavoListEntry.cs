using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace De.Lantavo.Common
{
	/// <summary>
	/// Base of the list entries: id, names, the active and visible switches and the tag type, with change notification.
	/// </summary>
	/// <typeparam name="TEntry">The type of the entry itself.</typeparam>
	/// <typeparam name="TIconKey">The key type of the entry's icons.</typeparam>
	[DataContract]
	public abstract class LantavoListEntry<TEntry, TIconKey> : ILantavoListEntry, INotifyPropertyChanged
		where TEntry : LantavoListEntry<TEntry, TIconKey>
	{
		private int _id;
		[DataMember]
		public int Id
		{
			get {
				return _id;
			}
			set {
				if (_id != value) {
					_id = value;
					OnPropertyChanged ("Id");
				}
			}
		}

		private string _displayName;
		[DataMember]
		public string DisplayName
		{
			get {
				return _displayName;
			}
			set {
				if (_displayName != value) {
					_displayName = value;
					OnPropertyChanged ("DisplayName");
				}
			}
		}

		private string _localizationKey;
		[DataMember]
		public string LocalizationKey
		{
			get {
				return _localizationKey;
			}
			set {
				if (_localizationKey != value) {
					_localizationKey = value;
					OnPropertyChanged ("LocalizationKey");
				}
			}
		}

		private bool _isActive;
		[DataMember]
		public bool IsActive
		{
			get {
				return _isActive;
			}
			set {
				if (_isActive != value) {
					_isActive = value;
					OnPropertyChanged ("IsActive");
				}
			}
		}

		private bool _isVisible;
		[DataMember]
		public bool IsVisible
		{
			get {
				return _isVisible;
			}
			set {
				if (_isVisible != value) {
					_isVisible = value;
					OnPropertyChanged ("IsVisible");
				}
			}
		}

		private LantavoTagType _tagType;
		[DataMember]
		public LantavoTagType TagType
		{
			get {
				return _tagType;
			}
			set {
				if (_tagType != value) {
					_tagType = value;
					OnPropertyChanged ("TagType");
				}
			}
		}

		/// <summary>
		/// Compares all values with another entry.
		/// </summary>
		public abstract bool ValueEquals (TEntry other, bool ignoreId, bool ignoreIsActive);

		/// <summary>
		/// Compares the values of the derived entry only.
		/// </summary>
		public abstract bool ContentEquals (TEntry other);

		/// <summary>
		/// Copies all values from another entry; false when nothing was copied.
		/// </summary>
		public abstract bool CopyContentFrom (TEntry sourceEntry, bool ignoreId);

		/// <summary>
		/// Compares the values of this base with another entry of the same runtime type.
		/// </summary>
		protected bool ValueEqualsBase (TEntry other, bool ignoreId, bool ignoreIsActive)
		{
			if (other == null)
				return false;
			if (ReferenceEquals (this, other))
				return true;
			if (GetType () != other.GetType ())
				return false;
			return (ignoreId || Id == other.Id)
				&& (ignoreIsActive || IsActive == other.IsActive)
				&& DisplayName == other.DisplayName
				&& LocalizationKey == other.LocalizationKey
				&& IsVisible == other.IsVisible
				&& TagType == other.TagType;
		}

		/// <summary>
		/// Copies the values of this base from another entry; false when there is none.
		/// </summary>
		protected bool CopyContentFromBase (TEntry sourceEntry, bool ignoreId)
		{
			if (sourceEntry == null)
				return false;
			if (!ignoreId)
				Id = sourceEntry.Id;
			DisplayName = sourceEntry.DisplayName;
			LocalizationKey = sourceEntry.LocalizationKey;
			IsActive = sourceEntry.IsActive;
			IsVisible = sourceEntry.IsVisible;
			TagType = sourceEntry.TagType;
			return true;
		}

		public event PropertyChangedEventHandler PropertyChanged;
		protected void OnPropertyChanged (string propertyName)
		{
			PropertyChanged.Raise (this, new PropertyChangedEventArgs (propertyName));
		}
	}
}
