/*
 * Event data carrying the card id that the reader's polling loop reports when a different card is
 * detected.
 */
using System;

namespace De.Lantavo.CardReader
{
	public class CardFoundEventArgs : EventArgs
	{
		public string CardId { get; }

		public CardFoundEventArgs(string cardId)
		{
			CardId = cardId;
		}
	}
}
