/*
 * A serializable named group of list entries with optional binary resources. It can be built from
 * explicit names, from a Type (full name and simple name), or from an enabled container, which
 * keeps only the entries whose flag is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using De.Lantavo.Common.Model;

namespace De.Lantavo.Common
{
	[System.Diagnostics.DebuggerDisplay("Count = {Entries.Count}")]
	[DataContract]
	public class LantavoListEntriesContainer
	{
		[DataMember]
		public string FullName { get; private set; }
		[DataMember]
		public string DisplayName { get; private set; }
		[DataMember(IsRequired=false)]
		public IList<LantavoBinaryEntryContainer> Resources { get; set; }
		[DataMember]
		public IList<ILantavoListEntry> Entries { get; private set; } = new List<ILantavoListEntry> ();

		public LantavoListEntriesContainer (string fullName, string displayName, IList<LantavoBinaryEntryContainer> resources)
		{
			FullName = fullName ?? throw new ArgumentNullException ("fullName");
			// A null display name falls back to the full name; a null full name throws.
			DisplayName = displayName ?? FullName;
			Resources = resources;
		}

		public LantavoListEntriesContainer (LantavoEnabledListEntriesContainer enabledListEntriesContainer) {
			if (enabledListEntriesContainer == null) throw new ArgumentNullException ("enabledListEntriesContainer");
			FullName = enabledListEntriesContainer.FullName;
			DisplayName = enabledListEntriesContainer.DisplayName;
			Resources = enabledListEntriesContainer.Resources;
			// Only entries whose IsEnabled is true are taken, and the same entry objects are added
			// to this container.
			foreach (LantavoEnabledListEntry enabledListEntry in enabledListEntriesContainer.Entries.Where(x => x.IsEnabled))
			{
				Entries.Add (enabledListEntry.ListEntry);
			}
		}

		/// <summary>
		/// Resources stays null when a container is built from a Type.
		/// </summary>
		public LantavoListEntriesContainer(Type type)
		{
			if (type == null) throw new ArgumentNullException ("type");
			FullName = type.FullName;
			DisplayName = type.Name;
		}

		public void Add (IEnumerable<ILantavoListEntry> listEntries)
		{
			if (listEntries == null) throw new ArgumentNullException ("listEntries");
			foreach (var item in listEntries)
			{
				Entries.Add (item);
			}
		}

		public void Add (ILantavoListEntry item)
		{
			if (item == null) throw new ArgumentNullException ("item");
			Entries.Add (item);
		}

		public void ResetIds ()
		{
			// Sets Id to 0 on the stored entry objects themselves, so any other container holding
			// the same entries sees the change.
			foreach (ILantavoListEntry entry in Entries)
			{
				entry.Id = 0;
			}
		}
	}
}
