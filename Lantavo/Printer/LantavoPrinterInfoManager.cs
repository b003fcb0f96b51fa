using System;
using System.Xml.Serialization;
using De.Lantavo.Common;
using De.Lantavo.Common.Model;

namespace De.Lantavo.Printer {
	/// <summary>
	/// This class is used to manage printer information.
	/// This class is derived from <see cref="MarshalByRefObject" /> because it might
	/// be used in a different AppDomain than that one who created it.
	/// </summary>
	public class LantavoPrinterInfoManager : MarshalByRefObject, ILantavoPrinterInfoManager {
		#region Overrides of MarshalByRefObject

		/// <summary>
		/// Returns null, to assure that this object has an infinite lifetime.
		/// </summary>
		public override object InitializeLifetimeService() {
			// A null lease keeps this remote object alive across AppDomains instead of letting it
			// expire.
			return null;
		}

		#endregion

		/// <summary>
		/// Deserializes the media information.
		/// </summary>
		/// <param name="fileStream">The file stream to read from.</param>
		/// <returns>The media <see cref="LantavoPrinterInfo" />.</returns>
		/// <exception cref="ArgumentNullException">fileStream</exception>
		public LantavoPrinterInfo DeserializeMediaInfo(System.IO.Stream fileStream) {
			// Checked before building the serializer, so a missing stream fails fast with a clear
			// argument name.
			if (fileStream == null) {
				throw new ArgumentNullException("fileStream");
			}

			// The serializer must know the derived state type up front, otherwise XML elements
			// typed as LantavoPrinterStatePrinterSpecificOpenApi cannot be read back.
			Type[] extraTypes = new Type[]{
					typeof(LantavoPrinterStatePrinterSpecificOpenApi),
				};
			XmlSerializer serializer = new XmlSerializer(typeof(LantavoPrinterInfo), extraTypes);

			return LantavoXmlManager.XmlToEntity<LantavoPrinterInfo>(fileStream, serializer);
		}
	}
}
