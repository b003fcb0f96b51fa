namespace De.Lantavo.Common
{
	/// <summary>
	/// An entry of a list that the user can pick from, e.g. an accounting tier.
	/// </summary>
	public interface ILantavoListEntry
	{
		/// <summary>
		/// The id of the entry; 0 for an entry that is not stored yet.
		/// </summary>
		int Id { get; set; }

		/// <summary>
		/// The name shown to the user.
		/// </summary>
		string DisplayName { get; }
	}
}
