using De.Lantavo.CardReader;
using Xunit;

namespace Lantavo.Tests
{
	/// <summary>
	/// The card reader through LantavoWinScardReaderProvider against the PC/SC stand-in
	/// (stubs/WinScard), which reads its readers and cards from winscard-stub.txt beside it.
	/// </summary>
	public class CardReaderTests : IDisposable
	{
		const string Reader = "reader Stub Contactless Reader 01\n";

		// A MIFARE Classic 1K card; sector 2 holds an employee number in block 9 and its keys in block 11.
		const string Card = "uid 04 A1 B2 C3\n" +
			"atr 3B 8F 80 01 80 4F 0C A0 00 00 03 06 03 00 01 00 00 00 00 6A\n" +
			"block 9 45 4D 50 4C 4F 59 45 45 2D 30 30 30 31 32 33 00\n" +
			"block 11 A0A1A2A3A4A5 FF078069 B0B1B2B3B4B5\n";

		static readonly string CardFile = Path.Combine(AppContext.BaseDirectory, "winscard-stub.txt");

		/// <summary>
		/// xUnit makes a new instance for each test and disposes it afterwards, so each test starts
		/// without the file.
		/// </summary>
		public void Dispose() => File.Delete(CardFile);

		/// <summary>
		/// The file is written before the provider is built, so Initialize already sees its
		/// readers; a null reader name leaves the first listed reader selected, as
		/// ListsAndSelectsReaders expects.
		/// </summary>
		static LantavoWinScardReaderProvider Start(string readersAndCards, LantavoCardType cardType = LantavoCardType.CardAutoDetect)
		{
			File.WriteAllText(CardFile, readersAndCards);
			var provider = new LantavoWinScardReaderProvider();
			provider.Initialize(null, cardType);
			return provider;
		}

		[Fact]
		public void ListsAndSelectsReaders()
		{
			using var provider = Start("reader Stub Contact Reader 00\n" + Reader + Card);

			Assert.Equal(new[] { "Stub Contact Reader 00", "Stub Contactless Reader 01" }, provider.AvailableReaders);
			Assert.Equal("Stub Contact Reader 00", provider.CurrentReader);
			provider.Initialize("Contactless", LantavoCardType.CardAutoDetect);
			Assert.Equal("Stub Contactless Reader 01", provider.CurrentReader);
			Assert.True(provider.CardReaderOnline);

			// With the file gone, a provider that was never initialized lists no readers and is
			// offline.
			File.Delete(CardFile);
			using var withoutReaders = new LantavoWinScardReaderProvider();
			Assert.Empty(withoutReaders.AvailableReaders);
			Assert.False(withoutReaders.CardReaderOnline);
		}

		[Fact]
		public void ReadsThePresentedCardsId()
		{
			using var provider = Start(Reader + Card);
			// Auto detection yields the UID as lowercase hex; the EmrpDirect type forms another id
			// from the same card.
			Assert.Equal("04a1b2c3", provider.ReadCurrentCardId());

			provider.Initialize(null, LantavoCardType.EmrpDirect);
			Assert.Equal("45763", provider.ReadCurrentCardId());
		}

		[Theory]
		[InlineData("3B 06 02 00 12 34 56 78 9A", LantavoCardType.CardAutoDetect, "00123456789a")]
		[InlineData("05 A3 C7", LantavoCardType.Dekra2, "53731")]
		// a reader that doesn't report the ATR: the UID stands in
		[InlineData("", LantavoCardType.Dekra2, "04a1b2c3")]
		public void FormsTheCardIdFromTheAtr(string atr, LantavoCardType cardType, string cardId)
		{
			using var provider = Start(Reader + "uid 04 A1 B2 C3\natr " + atr + "\n", cardType);

			Assert.Equal(cardId, provider.ReadCurrentCardId());
		}

		[Fact]
		public async Task RaisesCardFoundWhenACardIsPresented()
		{
			using var provider = Start(Reader);
			// Continuations run asynchronously, so the test never resumes inside the provider's
			// CardFound handler; TrySetResult tolerates the event firing again.
			var found = new TaskCompletionSource<string>(TaskCreationOptions.RunContinuationsAsynchronously);
			var cardsFound = 0;
			provider.CardFound += (sender, e) => { cardsFound++; found.TrySetResult(e.CardId); };

			provider.IsPolling = true;
			// The pause lets the poller see the empty reader first, so the card written afterwards
			// is a fresh presentation.
			await Task.Delay(1500);
			File.WriteAllText(CardFile, Reader + Card);

			Assert.Same(found.Task, await Task.WhenAny(found.Task, Task.Delay(30000)));
			Assert.Equal("04a1b2c3", found.Task.Result);

			// Dispose ends the polling: a card taken away and presented again is not reported
			provider.Dispose();
			File.WriteAllText(CardFile, Reader);
			await Task.Delay(1500);
			File.WriteAllText(CardFile, Reader + Card);
			await Task.Delay(2500);
			Assert.Equal(1, cardsFound);
		}

		[Fact]
		public async Task ReadsAMifareSector()
		{
			using var provider = Start(Reader + Card);

			// The keys match those stored in block 11 of Card; the expected text keeps the block's
			// trailing zero byte.
			Assert.Equal("EMPLOYEE-000123\0", await provider.ReadData(2, 16, 31,
				LantavoCardKeyMode.LoadKeysThenAuthenticateWithKeyA_B, "A0 A1 A2 A3 A4 A5", "B0 B1 B2 B3 B4 B5"));
		}

		[Fact]
		public async Task FindsNoCardOnAnEmptyReader()
		{
			using var provider = Start(Reader);
			var cardsFound = 0;
			provider.CardFound += (sender, e) => cardsFound++;

			Assert.True(provider.CardReaderOnline);
			// On an empty reader the id is an empty string and ReadData yields null.
			Assert.Equal("", provider.ReadCurrentCardId());
			Assert.Null(await provider.ReadData(2, 16, 31, LantavoCardKeyMode.LoadKeyThenAuthenticateWithKeyA, "A0A1A2A3A4A5", null));
			provider.IsPolling = true;
			await Task.Delay(2500);
			provider.IsPolling = false;
			Assert.Equal(0, cardsFound);
		}
	}
}
