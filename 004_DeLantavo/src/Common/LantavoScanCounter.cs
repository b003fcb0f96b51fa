namespace De.Lantavo.Common
{
	/// <summary>
	/// The counters of a scanner.
	/// </summary>
	public class LantavoScanCounter
	{
	}
}
