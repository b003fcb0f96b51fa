namespace De.Lantavo.Common
{
	/// <summary>
	/// Who made a list entry.
	/// </summary>
	public enum LantavoTagType
	{
		/// <summary>
		/// Not made by the system.
		/// </summary>
		None,

		/// <summary>
		/// Made by the system, e.g. a default accounting tier.
		/// </summary>
		SystemTag,
	}
}
