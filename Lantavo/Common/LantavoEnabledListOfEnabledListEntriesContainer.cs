/*
 * Holds a list of LantavoEnabledListEntriesContainer groups and derives a three-state IsEnabled
 * from them. The value is true when every group is enabled, false when every group is disabled or
 * there are none, and null otherwise. The container subscribes to each group's PropertyChanged and
 * recomputes the state when a group reports an IsEnabled change. Clear removes those
 * subscriptions, and every UpdateFrom overload calls Clear before wrapping the source groups
 * again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;

namespace De.Lantavo.Common
{
	[DebuggerDisplay("Count = {Entries.Count}")]
	public class LantavoEnabledListOfEnabledListEntriesContainer : INotifyPropertyChanged
	{
		/// <summary>
		/// Null means the groups are mixed; only UpdateIsEnabled assigns the value, through the
		/// private setter.
		/// </summary>
		private bool? _isEnabled;
		public int Count
		{
			// Recomputed on every read by summing the groups' counts.
			get {
				int count = 0;
				foreach (LantavoEnabledListEntriesContainer listEntryHolder in Entries)
				{
					count += listEntryHolder.Count;
				}
				return count;
			}
		}

		public IList<LantavoEnabledListEntriesContainer> Entries { get; private set; } = new List<LantavoEnabledListEntriesContainer> ();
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

		public LantavoEnabledListOfEnabledListEntriesContainer () {
		}

		public LantavoEnabledListOfEnabledListEntriesContainer (LantavoListOfListEntriesContainer listOfListEntries)
		{
			if (listOfListEntries == null) throw new ArgumentNullException ("listOfListEntries");
			foreach (var listEntryHolder in listOfListEntries.Entries)
			{
				LantavoEnabledListEntriesContainer enabledListChoices = new LantavoEnabledListEntriesContainer (listEntryHolder);
				Entries.Add (enabledListChoices);
				enabledListChoices.PropertyChanged += EnabledListEntries_PropertyChanged;
				UpdateIsEnabled ();
			}
		}

		private void EnabledListEntries_PropertyChanged (object sender, PropertyChangedEventArgs e)
		{
			// Any exception raised while recomputing, including from this container's own
			// PropertyChanged handlers, is traced and swallowed, so it does not propagate into the
			// group that raised the event.
			try {
				if (e.PropertyName == "IsEnabled") {
					UpdateIsEnabled ();
				}
			}
			catch (Exception ex) {
				LantavoTracer.TraceException (ex);
			}
		}

		public void Clear ()
		{
			foreach (LantavoEnabledListEntriesContainer entry in Entries)
			{
				entry.PropertyChanged -= EnabledListEntries_PropertyChanged;
			}
			Entries.Clear ();
			UpdateIsEnabled ();
		}

		public void UpdateFrom (LantavoListOfListEntriesContainer listOfListEntriesContainer)
		{
			if (listOfListEntriesContainer == null) throw new ArgumentNullException ("listOfListEntriesContainer");
			// Clear unsubscribes the old groups first, so changes to them no longer affect this
			// container's state.
			Clear ();
			foreach (var listEntryHolder in listOfListEntriesContainer.Entries)
			{
				LantavoEnabledListEntriesContainer enabledListChoices = new LantavoEnabledListEntriesContainer (listEntryHolder);
				Entries.Add (enabledListChoices);
				enabledListChoices.PropertyChanged += EnabledListEntries_PropertyChanged;
				UpdateIsEnabled ();
			}
		}

		/// <summary>
		/// Counts matching source groups without creating any wrappers.
		/// </summary>
		public static int GetNumberOfFilteredEntries (LantavoListOfListEntriesContainer listOfListEntriesContainer, Func<LantavoListEntriesContainer, bool> predicate)
		{
			if (listOfListEntriesContainer == null) throw new ArgumentNullException ("listOfListEntriesContainer");
			if (predicate == null) throw new ArgumentNullException ("predicate");
			return listOfListEntriesContainer.Entries.Count (predicate);
		}

		public void UpdateFrom (LantavoListOfListEntriesContainer listOfListEntriesContainer, Func<LantavoListEntriesContainer, bool> predicate)
		{
			if (listOfListEntriesContainer == null) throw new ArgumentNullException ("listOfListEntriesContainer");
			if (predicate == null) throw new ArgumentNullException ("predicate");
			Clear ();
			foreach (var listEntryHolder in listOfListEntriesContainer.Entries.Where(predicate))
			{
				LantavoEnabledListEntriesContainer enabledListChoices = new LantavoEnabledListEntriesContainer (listEntryHolder);
				Entries.Add (enabledListChoices);
				enabledListChoices.PropertyChanged += EnabledListEntries_PropertyChanged;
				UpdateIsEnabled ();
			}
		}

		/// <summary>
		/// Null or empty groups are skipped silently; the UpdateFrom overloads add every group that
		/// passes their filter without this emptiness check.
		/// </summary>
		public void Add (LantavoEnabledListEntriesContainer enabledListEntriesContainer)
		{
			if (enabledListEntriesContainer != null)
			{
				if (enabledListEntriesContainer.Entries.Any())
				{
					Entries.Add (enabledListEntriesContainer);
					enabledListEntriesContainer.PropertyChanged += EnabledListEntries_PropertyChanged;
					UpdateIsEnabled ();
				}
			}
		}

		public event PropertyChangedEventHandler PropertyChanged;
		private void OnPropertyChanged (string propertyName)
		{
			PropertyChanged.Raise (this, new PropertyChangedEventArgs (propertyName));
		}

		/// <summary>
		/// Examples: groups [true, true] give true; [false, false] give false; [true, null] give
		/// null, because GetValueOrDefault turns null into false and null is not equal to false.
		/// </summary>
		private void UpdateIsEnabled ()
		{
			if (!Entries.Any ())
			{
				IsEnabled = false;
			}
			else if (Entries.All (x => x.IsEnabled.GetValueOrDefault ()))
			{
				IsEnabled = true;
			}
			else if (Entries.All (x => x.IsEnabled == false))
			{
				IsEnabled = false;
			}
			else
			{
				IsEnabled = null;
			}
		}
	}
}
