/*
 * Pairs an ILantavoListEntry, which must not be null, with an enabled flag that starts as true and
 * raises PropertyChanged when it changes; DisplayName reads through to the wrapped entry.
 */
using System;
using System.ComponentModel;
using De.Lantavo.Common.Model;

namespace De.Lantavo.Common
{
	public class LantavoEnabledListEntry : INotifyPropertyChanged
	{
		private bool _isEnabled;
		public bool IsEnabled
		{
			get {
				return _isEnabled;
			}
			set {
				if (_isEnabled != value) {
					_isEnabled = value;
					OnPropertyChanged ("IsEnabled");
				}
			}
		}

		public string DisplayName
		{
			get {
				return ListEntry.DisplayName;
			}
		}

		public ILantavoListEntry ListEntry { get; private set; }
		public LantavoEnabledListEntry(ILantavoListEntry listEntry)
		{
			ListEntry = listEntry ?? throw new ArgumentNullException ("listEntry");
			IsEnabled = true;
		}

		public event PropertyChangedEventHandler PropertyChanged;
		private void OnPropertyChanged (string propertyName)
		{
			PropertyChanged.Raise (this, new PropertyChangedEventArgs (propertyName));
		}
	}
}
