using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Management;
using System.Threading.Tasks;
using De.Lantavo.Common;


namespace De.Lantavo.CardReader
{
	/// <summary>
	/// PropertyChanged reports AvailableReaders, CurrentReader and IsPolling. CardFound fires once
	/// per newly presented card while polling is on.
	/// </summary>
	public interface ILantavoCardReaderProvider : INotifyPropertyChanged
	{
		event EventHandler<CardFoundEventArgs> CardFound;

		List<string> AvailableReaders { get; }
		bool IsPolling { get; set; }

		bool CardReaderOnline { get; }
		string CurrentReader { get; }


		string ReadCurrentCardId();

		/// <summary>
		/// Returns null when every attempt fails. The indexes are byte offsets into the 64 bytes of
		/// the sector's four blocks.
		/// </summary>
		Task<string> ReadData(int sector, int blockStartIndex, int blockEndIndex, LantavoCardKeyMode keyMode, string keyA, string keyB);

		/// <summary>
		/// Initializes the specified reader name.
		/// </summary>
		/// <param name="readerName">A farther specification of the reader. Specified by the pos script.</param>
		/// <param name="cardType">The type of the card (as used by python scripts).</param>
		void Initialize(string readerName, LantavoCardType cardType);
	}
}
