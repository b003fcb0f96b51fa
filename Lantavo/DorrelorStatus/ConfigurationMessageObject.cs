namespace De.Lantavo.DorrelorStatus
{
	/// <summary>
	/// Message sent when the configuration overlay opens (true) or closes (false).
	/// </summary>
	public class ConfigurationMessageObject
	{
		public bool IsInConfiguration { get; }

		public ConfigurationMessageObject(bool isInConfiguration)
		{
			IsInConfiguration = isInConfiguration;
		}
	}
}
