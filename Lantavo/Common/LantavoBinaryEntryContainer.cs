using System.Runtime.Serialization;

namespace De.Lantavo.Common
{
	/// <summary>
	/// A binary resource that travels with a <see cref="LantavoListEntriesContainer"/>.
	/// </summary>
	[DataContract]
	public class LantavoBinaryEntryContainer
	{
	}
}
