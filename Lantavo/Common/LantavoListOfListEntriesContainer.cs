/*
 * The top-level serializable document: a header followed by a list of entry groups. Every
 * constructor stamps the header with the current header version and the VERSION string. Converting
 * from the enabled form keeps groups that are fully or partially enabled, and each kept group in
 * turn keeps only its enabled entries. Add skips null or empty groups. UpdateFrom replaces the
 * contents with the source's own group objects.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;
using De.Lantavo.Common.Model;

namespace De.Lantavo.Common
{
	[System.Diagnostics.DebuggerDisplay("Count = {Entries.Count}")]
	[DataContract]
	public class LantavoListOfListEntriesContainer
	{
		/// <summary>
		/// Written to Header.XmlFile.Version by the default constructor and exposed through
		/// CurrentVersion.
		/// </summary>
		private const string VERSION = "1";
		public static string CurrentVersion => LantavoListOfListEntriesContainer.VERSION;
		/// <summary>
		/// Order 0 and 1 make the required header serialize before the entry groups.
		/// </summary>
		[DataMember (IsRequired=true,Order=0)]
		public LantavoHeader Header { get; private set; } = new LantavoHeader();
		[DataMember (Order=1)]
		public IList<LantavoListEntriesContainer> Entries { get; private set; } = new List<LantavoListEntriesContainer> ();

		public LantavoListOfListEntriesContainer ()
		{
			Header.HeaderVersion = LantavoHeader.CurrentHeaderVersion.ToString (CultureInfo.InvariantCulture);
			Header.XmlFile.Version = LantavoListOfListEntriesContainer.VERSION;
		}

		public LantavoListOfListEntriesContainer (LantavoEnabledListOfEnabledListEntriesContainer listOfEnabledListEntries) : this ()
		{
			if (listOfEnabledListEntries == null) throw new ArgumentNullException ("listOfEnabledListEntries");
			// A null IsEnabled, meaning a mixed group, is kept; only groups that are wholly
			// disabled are dropped.
			foreach (LantavoEnabledListEntriesContainer enabledEntry in listOfEnabledListEntries.Entries.Where(x => x.IsEnabled != false))
			{
				LantavoListEntriesContainer entry = new LantavoListEntriesContainer (enabledEntry);
				Entries.Add (entry);
			}
		}

		public void Add (LantavoListEntriesContainer listEntriesContainer)
		{
			if (listEntriesContainer != null)
			{
				if (listEntriesContainer.Entries.Any())
				{
					Entries.Add (listEntriesContainer);
				}
			}
		}

		public void ResetIds ()
		{
			foreach (LantavoListEntriesContainer listEntriesHolder in Entries)
			{
				listEntriesHolder.ResetIds ();
			}
		}

		public void UpdateFrom (LantavoListOfListEntriesContainer listOfListEntriesContainer)
		{
			if (listOfListEntriesContainer == null) throw new ArgumentNullException ("listOfListEntriesContainer");
			// If the source is this same instance, Clear empties the shared list first, so the
			// result is empty.
			Clear ();
			foreach (LantavoListEntriesContainer listEntriesContainer in listOfListEntriesContainer.Entries)
			{
				Entries.Add (listEntriesContainer);
			}
		}

		public void UpdateFrom (LantavoListOfListEntriesContainer listOfListEntriesContainer, Func<LantavoListEntriesContainer, bool> predicate)
		{
			if (listOfListEntriesContainer == null) throw new ArgumentNullException ("listOfListEntriesContainer");
			if (predicate == null) throw new ArgumentNullException ("predicate");
			Clear ();
			foreach (LantavoListEntriesContainer listEntryHolder in listOfListEntriesContainer.Entries.Where(predicate))
			{
				Entries.Add (listEntryHolder);
			}
		}

		public void Clear ()
		{
			Entries.Clear ();
		}
	}
}
