using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;

namespace De.Lantavo.Common
{
	/// <summary>
	/// Wraps the entries of one <see cref="LantavoListEntriesContainer"/> with a switch each, and rolls the switches up
	/// into one three-state IsEnabled.
	/// </summary>
	[DebuggerDisplay("Count = {Entries.Count}")]
	public class LantavoEnabledListEntriesContainer : INotifyPropertyChanged
	{
		private bool? _isEnabled;

		public string FullName { get; private set; }
		public string DisplayName { get; private set; }
		public IList<LantavoBinaryEntryContainer> Resources { get; private set; }
		public IList<LantavoEnabledListEntry> Entries { get; private set; } = new List<LantavoEnabledListEntry> ();

		public int Count
		{
			get {
				return Entries.Count;
			}
		}

		/// <summary>
		/// True when every entry is on, false when all are off or there are none, null when mixed.
		/// </summary>
		public bool? IsEnabled {
			get {
				return _isEnabled;
			}
			private set {
				if (_isEnabled != value) {
					_isEnabled = value;
					OnPropertyChanged ("IsEnabled");
				}
			}
		}

		/// <summary>
		/// Shares the source's Resources list and entry objects rather than copying them; all entries start enabled.
		/// </summary>
		public LantavoEnabledListEntriesContainer (LantavoListEntriesContainer listEntriesContainer)
		{
			if (listEntriesContainer == null) throw new ArgumentNullException ("listEntriesContainer");
			FullName = listEntriesContainer.FullName;
			DisplayName = listEntriesContainer.DisplayName;
			Resources = listEntriesContainer.Resources;
			foreach (var listEntry in listEntriesContainer.Entries)
			{
				var enabledListEntry = new LantavoEnabledListEntry (listEntry);
				enabledListEntry.PropertyChanged += EnabledListEntry_PropertyChanged;
				Entries.Add (enabledListEntry);
			}
			UpdateIsEnabled ();
		}

		private void EnabledListEntry_PropertyChanged (object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "IsEnabled") {
				UpdateIsEnabled ();
			}
		}

		public event PropertyChangedEventHandler PropertyChanged;
		private void OnPropertyChanged (string propertyName)
		{
			PropertyChanged.Raise (this, new PropertyChangedEventArgs (propertyName));
		}

		private void UpdateIsEnabled ()
		{
			if (!Entries.Any () || Entries.All (x => !x.IsEnabled))
			{
				IsEnabled = false;
			}
			else if (Entries.All (x => x.IsEnabled))
			{
				IsEnabled = true;
			}
			else
			{
				IsEnabled = null;
			}
		}
	}
}
