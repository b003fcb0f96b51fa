using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Management;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using De.Lantavo.Common;


namespace De.Lantavo.CardReader
{
	// http://msdn.microsoft.com/en-us/library/aa374130

	public class LantavoWinScardReaderProvider : ILantavoCardReaderProvider, IDisposable
	{
		private volatile CancellationTokenSource _pollingCancellationToken;

		private volatile bool _pollIsOperating;

		LantavoCardType _cardType;

		/// <summary>
		/// Shared by all instances, so an unavailability warning logged by one instance suppresses
		/// the same warning from the others.
		/// </summary>
		static ScardError _lastError;

		/// <summary>
		/// Zero means no smart-card context yet. CheckAvailableContext creates it on demand and
		/// Dispose releases it.
		/// </summary>
		volatile IntPtr _context = IntPtr.Zero;
		/// <summary>
		/// The last card id reported through CardFound. It is empty while no card is present, so
		/// the same card placed again is reported again.
		/// </summary>
		volatile string _cardId = String.Empty;

		string _cardReaderName = String.Empty;
		volatile string _currentReader = String.Empty;

		List<string> _availableReaders = new List<string>();

		/// <summary>
		/// The last error code logged by CheckForCardPresent; only a different code gets logged.
		/// </summary>
		int _lastTracedSuccessOfCardPresenceTest;

		/// <summary>
		/// The last reader detection result; the reader list is traced only when this changes.
		/// </summary>
		string _backupCardReaderDetectionResult;


		#region plug and play USB devices insertion events

		private readonly WqlEventQuery _queryCreation;

		private readonly WqlEventQuery _queryDeletion;

		private ManagementEventWatcher _managementEventWatcherCreation;

		private ManagementEventWatcher _managementEventWatcherDeletion;

		#endregion

		#region constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="LantavoWinScardReaderProvider"/> class.
		/// </summary>
		public LantavoWinScardReaderProvider()
		{
			// Matches every Plug and Play device, not only card readers, so any device change
			// refreshes the reader list. WMI checks at the two-second interval, so changes can
			// arrive up to about two seconds late.
			_queryCreation = new WqlEventQuery
			{
				EventClassName = "__InstanceCreationEvent",
				WithinInterval = new TimeSpan(0, 0, 2),
				Condition = @"TargetInstance ISA 'Win32_PnPEntity'"
			};

			// http://msdn.microsoft.com/en-us/library/system.management.managementeventwatcher.aspx
			//the watcher object encapsulates: the query, the scope, and the desired options
			_managementEventWatcherCreation = new ManagementEventWatcher(_queryCreation);

			//Following lines will register the event handler so when a device will arrive, an event will call the function that needs to 
			//react on the event
			//Add Event handler for the DEVICE CREATED event
			_managementEventWatcherCreation.EventArrived += USBEventArrived_Creation;

			//Start Listening for events
			_managementEventWatcherCreation.Start();

		

			// Uses the same filter for removals, so unplugging the selected reader also triggers a
			// refresh.
			_queryDeletion = new WqlEventQuery
			{
				EventClassName = "__InstanceDeletionEvent",
				WithinInterval = new TimeSpan(0, 0, 2),
				Condition = @"TargetInstance ISA 'Win32_PnPEntity'  "
			};

			// http://msdn.microsoft.com/en-us/library/system.management.managementeventwatcher.aspx
			//the watcher object encapsulates: the query, the scope, and the desired options
			_managementEventWatcherDeletion = new ManagementEventWatcher(_queryDeletion);

			_managementEventWatcherDeletion.EventArrived += USBEventArrived_Deletion;

			//Start Listening for events
			_managementEventWatcherDeletion.Start();

			// The watchers only report changes, so the list is filled once here for readers
			// already attached.
			UpdateAvailableReaders();
		}

		/// <summary>
		/// Updates the list of available readers when a device has been added.
		/// </summary>
		private void USBEventArrived_Creation(object sender, EventArrivedEventArgs e)
		{
			// Runs on a WMI callback thread, so failures are traced there rather than thrown.
			try
			{
				UpdateAvailableReaders();
			}
			catch (Exception exception)
			{
				LantavoTracer.TraceException(exception);
			}
		}

		/// <summary>
		/// Updates the list of available readers when a device has been removed.
		/// </summary>
		private void USBEventArrived_Deletion(object sender, EventArrivedEventArgs e)
		{
			try
			{
				UpdateAvailableReaders();
			}
			catch (Exception exception)
			{
				LantavoTracer.TraceException(exception);
			}
		}

		#endregion

		/// <summary>
		/// A null from GetAvailableReaders, caused by a missing context or an error, becomes an
		/// empty list, so AvailableReaders is never null. A new list is always assigned, so
		/// PropertyChanged fires on every refresh.
		/// </summary>
		void UpdateAvailableReaders()
		{
			IEnumerable<string> readers = GetAvailableReaders();

			if (readers != null)
			{
				AvailableReaders = readers.ToList();
			}
			else
			{
				AvailableReaders = new List<string>();
			}
		}

		public bool CardReaderOnline
		{
			// This is not a pure read: it may establish the context and pick a reader. Exceptions
			// are traced and reported as offline.
			get
			{
				var retVal = false;

				try
				{
					retVal = CheckAvailableContextAndReader();
				}
				catch (Exception exception)
				{
					LantavoTracer.TraceException(exception);
				}

				return retVal;
			}
		}

		public string CurrentReader
		{
			get => _currentReader;
			private set
			{
				if (_currentReader != value)
				{
					_currentReader = value;
					OnPropertyChanged();
				}
			}
		}

		#region polling thread stuff

		bool _isPolling;

		bool _disposed;

		public bool IsPolling
		{
			get => _isPolling;
			// SetPolling runs before the field changes, so if it throws, IsPolling keeps its old
			// value.
			set
			{
				if (value != _isPolling)
				{
					SetPolling(value);
					_isPolling = value;
					OnPropertyChanged();
				}
			}
		}

		#endregion

		#region event to publish card found

		public event EventHandler<CardFoundEventArgs> CardFound;

		// thread safe event access pattern
		private void OnCardFound(CardFoundEventArgs e)
		{
			CardFound.Raise(this, e);
		}

		#endregion

		public List<string> AvailableReaders
		{
			// Returns a copy so callers cannot change the internal list.
			get => _availableReaders.ToList();
			private set
			{
				if (_availableReaders != value)
				{
					_availableReaders = value;
					OnPropertyChanged();
				}
			}
		}

		/// <summary>
		/// Reads the card id.
		/// </summary>
		public string ReadCurrentCardId()
		{
			// Returns an empty string when no context or reader is available or the connect fails.
			// After a successful connect the handle is always disconnected.
			var retVal = string.Empty;
			if (CheckAvailableContextAndReader())
			{
				var error = NativeMethods.SCardConnect(_context, CurrentReader, 2,
					3, out var cardHandle,
					out var protocol);

				if (error == 0)
				{
					try
					{
						var request = new ScardIoRequest
						{
							Protocol = protocol,
							PciLength =
								(uint) Marshal.SizeOf(typeof(ScardIoRequest))
						};

						// Efkh and EmrpDirect skip the ATR and use the identifier reply directly.
						// Other types derive a number from the ATR and fall back to the identifier
						// reply when that number is empty or null.
						switch (_cardType)
						{
							case LantavoCardType.Efkh:
							case LantavoCardType.EmrpDirect:
								break;
							default:
								try
								{
									var atr = GetAtr(cardHandle);

									if (atr != null)
									{
										LantavoTracer.TraceInfo("ATR: {0}", ByteArrayToString(atr));

										retVal = GetCn(atr, _cardType);

										LantavoTracer.TraceInfo("The card has CN: {0}.", retVal);
									}
									else
									{
										LantavoTracer.TraceError(
											"The ATR of the card could not be read. Stop retrieving CN attribute.");
									}
								}
								catch (Exception exception)
								{
									LantavoTracer.TraceException(exception);
									// Null here makes the check below fall back to GetUid.
									retVal = null;
								}

								break;
						}

						if (string.IsNullOrEmpty(retVal))
						{
							retVal = GetUid(cardHandle, ref request);
						}
					}
					catch (Exception exception)
					{
						LantavoTracer.TraceException(exception);
					}
					finally
					{
						// Placed in finally so the card connection is released even when reading
						// throws.
						var disconnectError = NativeMethods.SCardDisconnect(cardHandle, 0);
						if (disconnectError != 0)
						{
							TraceWinScardError(disconnectError);
						}
					}
				}
				else
				{
					TraceWinScardError(error);
				}
			}

			// Keeps the instance reachable until the native calls are done, so the finalizer
			// cannot release _context while they still use it.
			GC.KeepAlive(this);

			return retVal;
		}

		const int ReadDataRetryCount = 5;

		/// <summary>
		/// Reads the given blocks of a sector. Returns null if retry count was exhausted.
		/// </summary>
		/// <returns>The data of the given blocks of a card or null.</returns>
		public async Task<string> ReadData(
			int sector,
			int blockStartIndex, int blockEndIndex,
			LantavoCardKeyMode keyMode,
			string keyA, string keyB)
		{
			// blockStartIndex and blockEndIndex are byte offsets from 0 to 63 into the 64 bytes of
			// the sector's four blocks, with start not above end. For example, sector 2 with
			// indexes 16 to 31 returns block 9. Returns null after five failed attempts, which
			// take at least 4.5 seconds in all.
			string retVal = null;

			var retryCounter = 0;

			// because of an asynchronous startup script we need to wait here for a couple of seconds
			// to avoid reading empty card data
			await Task.Delay(2000).ConfigureAwait(false);

			do
			{
				// Starts true so that modes loading only one key still go on to authenticate.
				bool funcReturn = true;

				if (CheckAvailableContextAndReader())
				{
					var error = NativeMethods.SCardConnect(_context, CurrentReader, 2,
						3,
						out var cardHandle, out var protocol);
					if (error == 0)
					{
						try
						{
							if ((keyMode == LantavoCardKeyMode.LoadKeyThenAuthenticateWithKeyA) ||
							    (keyMode == LantavoCardKeyMode.LoadKeysThenAuthenticateWithKeyA_B))
							{
								// Key A goes into slot 0 and Key B into slot 1; the authentication
								// below refers to the same slots.
								funcReturn = CmdLoadKey(cardHandle, 0x00, keyA, protocol);
							}

							if (((keyMode == LantavoCardKeyMode.LoadKeyThenAuthenticationWithKeyB) ||
							     (keyMode == LantavoCardKeyMode.LoadKeysThenAuthenticateWithKeyA_B)) && funcReturn)
							{
								funcReturn = CmdLoadKey(cardHandle, 0x01, keyB, protocol);
							}

							if (funcReturn)
							{
								switch (keyMode)
								{
									case LantavoCardKeyMode.LoadKeyThenAuthenticateWithKeyA:
										// Authenticates the sector's first block, assuming four blocks
										// per sector, so sector 3 gives block 12. The block is sent as
										// one byte, so the sector must not exceed 63.
										funcReturn = CmdAuthenticate(cardHandle, sector * 4,
											NativeMethods.AuthenticationKeyType.Key_A, 0x00,
											protocol);
										break;

									case LantavoCardKeyMode.LoadKeyThenAuthenticationWithKeyB:
										funcReturn = CmdAuthenticate(cardHandle, sector * 4,
											NativeMethods.AuthenticationKeyType.Key_B, 0x01,
											protocol);
										break;

									case LantavoCardKeyMode.LoadKeysThenAuthenticateWithKeyA_B:
									{
										funcReturn = CmdAuthenticate(cardHandle, sector * 4,
											NativeMethods.AuthenticationKeyType.Key_A, 0x00
											, protocol);
										// Key B is tried only when Key A succeeded, and both must
										// pass.
										funcReturn = funcReturn && CmdAuthenticate(cardHandle, sector * 4,
											             NativeMethods.AuthenticationKeyType.Key_B, 0x01,
											             protocol);
										break;
									}
									case LantavoCardKeyMode.NoAuthenticationDefinedInScript:
									default:
										// Without a key mode nothing is read, so such a call always
										// retries and then returns null.
										funcReturn = false;
										break;
								}

								if (funcReturn)
								{
									// Bytes of a block that could not be read stay null.
									var data = CmdReadBlocks(cardHandle, sector * 4, protocol);

									var retValInvalid = false;

									var comfortBytesToRead = blockEndIndex - blockStartIndex + 1;

									var retValBytes = new byte[comfortBytesToRead];

									for (var ii = blockStartIndex; ii <= blockEndIndex; ii++)
									{
										// A single missing byte voids the whole attempt and triggers a
										// retry.
										if (data[ii] == null)
										{
											retValInvalid = true;
											break;
										}
										else
										{
											retValBytes[ii - blockStartIndex] = (byte) data[ii];
										}
									}

									if (!retValInvalid)
									{
										// Bytes above 0x7F become '?'.
										retVal = Encoding.ASCII.GetString(retValBytes);
									}
								}
							}
						}
						finally
						{
							var disconnectError = NativeMethods.SCardDisconnect(cardHandle, 0);
							if (disconnectError != 0)
							{
								TraceWinScardError(disconnectError);
							}
						}
					}
					else
					{
						TraceWinScardError(error);
					}
				}

				// An empty string counts as a result; only null leads to a retry.
				if (retVal == null)
				{
					LantavoTracer.TraceInfo("*** Reading card data again in 500ms ***");

					retryCounter++;
					await Task.Delay(500).ConfigureAwait(false);
				}
			} while (retVal == null && retryCounter < ReadDataRetryCount);

			GC.KeepAlive(this);

			return retVal;
		}

		public void Initialize(string readerName, LantavoCardType cardType)
		{
			// An empty or null name selects the first listed reader. Otherwise the first reader
			// whose name contains it, compared case-sensitively, is used.
			if (!String.IsNullOrEmpty(readerName))
			{
				_cardReaderName = readerName;
			}
			else
			{
				_cardReaderName = String.Empty;
			}

			// Set before detection; ReadCurrentCardId and GetUid read it on every call.
			_cardType = cardType;
			CurrentReader = DetectReader();
		}

		/// <summary>
		/// Gets a list of the names of all currently available readers on the computer.
		/// </summary>
		/// <returns>List of available readers on the computer, or null.</returns>
		private IEnumerable<string> GetAvailableReaders()
		{
			IEnumerable<string> retVal = null;
			try
			{
				if (CheckAvailableContext())
				{
					// The first call asks only for the buffer size in characters, and the second
					// fills the buffer. If the reader list changes between the two calls, the
					// second call ends with a traced error.
					var size = 0;
					var error = NativeMethods.SCardListReaders(_context, null, null, ref size);
					if (error == 0)
					{
						var buffer = new char[size];
						error = NativeMethods.SCardListReaders(_context, null, buffer, ref size);
						if (error == 0)
						{
							// Names are separated by NUL and end with two NULs that size counts.
							// For example, "A\0B\0\0" has size 5, and its first 3 characters split
							// into "A" and "B". A size of 2 or less means there are no names.
							if (size > 2)
							{
								retVal = new String(buffer).Substring(0, size - 2).Split('\0');
							}
							else
							{
								LantavoTracer.TraceWarning("Returned buffer size to small: {0}.", size);
							}
						}
						else
						{
							TraceWinScardError(error);
						}
					}
					else
					{
						TraceWinScardError(error);
					}
				}

				GC.KeepAlive(this);
			}
			catch (Exception exception)
			{
				LantavoTracer.TraceException(exception);
			}

			return retVal;
		}

		/// <summary>
		/// Gets the Uid of the card.
		/// </summary>
		/// <param name="card">The card.</param><param name="request">The request.</param>
		/// <returns>Uid of the card.</returns>
		private string GetUid(IntPtr card, ref ScardIoRequest request)
		{
			var retVal = string.Empty;
			var sBuff = new byte[] { 0xFF, 0xCA, 0x00, 0x00, 0x00 };
			var outBytes = 20;
			var result = new byte[outBytes];
			var error = NativeMethods.SCardTransmit(card, ref request, sBuff, sBuff.Length, IntPtr.Zero, result, ref outBytes);

			if (error == 0)
			{
				// Drops the two-byte status word at the end of the reply.
				outBytes -= 2;

				LantavoTracer.TraceInfo("The 'outBytes' returned '{0}'.", outBytes);

				// 18 is the 20-byte buffer less the status word; any other length is replaced by
				// 8.
				if ((outBytes <= 0) || (outBytes > 18))
				{
					LantavoTracer.TraceWarning("As the reported 'outByte' value '{0}' is most likely incorrect, it will be set to '8'.", outBytes);

					outBytes = 8;
				}

				if (_cardType == LantavoCardType.EmrpDirect)
				{
					// Uses the low 16 bits of the identifier read as one hex number, so bytes 12
					// 34 56 give 0x3456, which is 13398. More than eight bytes overflow the parse
					// and throw.
					retVal = CardDataFromByteArray(result.Take(outBytes).ToArray(), 0, 16, false)
						.ToString(CultureInfo.InvariantCulture);

					LantavoTracer.TraceInfo("The card of type {0} has CN: {1}.", _cardType, retVal);
				}
				else
				{
					// Produces lower-case hex without separators, so bytes 04 A1 give "04a1".
					retVal = ByteArrayToString(result.Take(outBytes).ToArray());

					LantavoTracer.TraceInfo("The card of type {0} has UID: {1}.", _cardType, retVal);
				}
			}
			else
			{
				TraceWinScardError(error);
			}

			return retVal;
		}

		/// <summary>
		/// Gets the ATR.
		/// </summary>
		/// <param name="card">The card.</param>
		/// <returns>The ATR or null.</returns>
		private static byte[] GetAtr(IntPtr card)
		{
			var retVal = new byte[256];
			var length = retVal.Length;
			// Only a successful read with a nonzero length counts; otherwise the error is traced.
			var error = NativeMethods.SCardGetAttrib(card, (uint)SCARD_ATTR.ATR_STRING, retVal, ref length);

			if (error == 0 && length > 0)
			{
				var result = new byte[length];
				Array.Copy(retVal, result, length);
				return result;
			}

			TraceWinScardError(error);
			return null;
		}

		/// <summary>
		/// CardNumbers the from atr automatic.
		/// </summary>
		/// <param name="atr">The atr.</param>
		/// <returns>The CN from the atr.</returns>
		private static string GetAutoDetectedCn(byte[] atr)
		{
			string retVal;

			// Byte 2 of the ATR selects which bytes form the number; for example, 0x02 takes bytes
			// 3 to 8 as twelve hex digits. An ATR shorter than three bytes throws, and unknown
			// values give an empty string; either way the caller falls back to GetUid.
			switch (atr[2])
			{
				case 0x01:
					retVal = ByteArrayToString(atr.Skip(5).Take(3).ToArray());
					break;
				case 0x02:
					retVal = ByteArrayToString(atr.Skip(3).Take(6).ToArray());
					break;
				case 0x04:
					retVal = ByteArrayToString(atr.Skip(6).Take(3).ToArray());
					break;
				case 0x14:
					retVal = ByteArrayToString(atr.Skip(3).Take(4).ToArray());
					break;
				case 0x64:
					retVal = ByteArrayToString(atr.Skip(5).Take(4).ToArray());
					break;
				default:
					retVal = string.Empty;
					break;
			}

			return retVal;
		}

		/// <summary>
		/// Gets the CN.
		/// </summary>
		/// <param name="atr">The atr.</param>
		/// <param name="format">The format.</param>
		/// <returns>The card number.</returns>
		private static string GetCn(byte[] atr, LantavoCardType format)
		{
			string retVal = String.Empty;

			// Card types without a case here give an empty string.
			switch (format)
			{
				case LantavoCardType.CardAutoDetect:
					retVal = GetAutoDetectedCn(atr);
					break;
				case LantavoCardType.Dekra2:
					// The whole ATR is parsed as one hex number, so an ATR longer than eight bytes
					// throws and the caller falls back to GetUid.
					retVal = CardDataFromByteArray(atr, 1, 16).ToString(CultureInfo.InvariantCulture);
					break;
				case LantavoCardType.Dekra3:
					retVal = CardDataFromByteArray(atr, 1, 35).ToString(CultureInfo.InvariantCulture);
					break;
				case LantavoCardType.Dekra4:
					retVal = CardDataFromByteArray(atr, 1, 19).ToString(CultureInfo.InvariantCulture);
					break;
				case LantavoCardType.Dekra5:
					retVal = CardDataFromByteArray(atr, 1, 20).ToString(CultureInfo.InvariantCulture);
					break;
				case LantavoCardType.VwCard:
					// Appends both nibbles of every byte as decimal digits and drops the last
					// byte's low nibble, so 12 34 gives 123. A nibble above 9 carries into the
					// previous digit, so 1A 50 gives 205. Ten or more bytes can exceed the range
					// of long.
					var vw = 0L;

					for (var ii = 0; ii < atr.Length; ii++)
					{
						var msn = atr[ii] >> 4;
						var lsn = atr[ii] & 0x0F;
						vw *= 10;
						vw += msn;

						if (ii < atr.Length - 1)
						{
							vw *= 10;
							vw += lsn;
						}
					}

					retVal = vw.ToString(CultureInfo.InvariantCulture);
					break;
			}

			return retVal;
		}

		/// <summary>
		/// CNs from the card data format.
		/// </summary>
		/// <param name="atrByteArray">The ATR byte array.</param>
		/// <param name="bitOffset">The bit offset.</param>
		/// <param name="numberOfBits">The number of bits.</param>
		/// <param name="mask26Bits">if set to <see langword="true" /> mask 26 bits.</param>
		/// <returns>The CN.</returns>
		private static long CardDataFromByteArray(byte[] atrByteArray, int bitOffset, int numberOfBits,
			bool mask26Bits = true)
		{
			// Parses the bytes as one big-endian hex number, optionally keeps its low 26 bits,
			// shifts right by bitOffset and keeps numberOfBits bits. For example, bytes 05 A3 C7
			// with offset 1 and 16 bits give 0x02D1E3, whose low 16 bits are 0xD1E3, which is
			// 53731.
			var cnOnCard = long.Parse(ByteArrayToString(atrByteArray),
				NumberStyles.HexNumber, CultureInfo.InvariantCulture);

			return ((mask26Bits ? cnOnCard & ((1 << 26) - 1) : cnOnCard) >> bitOffset) & (long)(Math.Pow(2, numberOfBits) - 1);
		}

		/// <summary>
		/// Bytes the array to string.
		/// </summary>
		/// <param name="ba">The array.</param>
		/// <returns>A <see cref="System.String">String</see> that represents the byte array.</returns>
		private static string ByteArrayToString(byte[] ba)
		{
			var hex = new StringBuilder(ba.Length * 2);

			foreach (var b in ba)
			{
				// Two digits per byte keep leading zeros, so ids compare reliably as strings.
				hex.AppendFormat(CultureInfo.InvariantCulture, "{0:x2}", b);
			}

			return hex.ToString();
		}

		/// <summary>
		/// Checks the available context.
		/// </summary>
		/// <returns><see langword="true" /> if context available, <see langword="false" /> otherwise.</returns>
		private bool CheckAvailableContext()
		{
			// The context is created once and reused; on failure it stays zero, so the next call
			// tries again.
			if (_context == IntPtr.Zero)
			{
				var error = NativeMethods.SCardEstablishContext(0, IntPtr.Zero, IntPtr.Zero,
					out var newContext);

				if (error != 0)
				{
					TraceWinScardError(error);
					_context = IntPtr.Zero;
				}
				else
				{
					_context = newContext;
				}
			}

			GC.KeepAlive(this);

			return _context != IntPtr.Zero;
		}

		/// <summary>
		/// Checks the available context and reader.
		/// </summary>
		/// <returns><see langword="true" /> if context and reader available, <see langword="false" /> otherwise.</returns>
		private bool CheckAvailableContextAndReader()
		{
			var contextOk = CheckAvailableContext();

			if (contextOk)
			{
				// A reader is detected only while none is selected; once set, the selection is
				// kept.
				if (string.IsNullOrEmpty(CurrentReader))
				{
					CurrentReader = DetectReader();
				}

				return contextOk && !string.IsNullOrEmpty(CurrentReader);
			}

			return contextOk;
		}

		/// <summary>
		/// Traces the win scard error.
		/// </summary>
		/// <param name="errorValue">The error value.</param>
		private static void TraceWinScardError(int errorValue)
		{
			try
			{
				// Masks to the unsigned 32-bit value, so a negative code such as -1 maps to
				// 0xFFFFFFFF before it is matched.
				var windowsScardErrorValue = (ScardError)((long)errorValue & 0xffffffff);
				switch (windowsScardErrorValue)
				{
					case ScardError.SCARD_E_NO_READERS_AVAILABLE:
					case ScardError.SCARD_E_SERVICE_STOPPED:
					case ScardError.SCARD_E_NO_SERVICE:
						// These three codes are logged once until another of them occurs; all
						// other codes are logged every time.
						if (_lastError != windowsScardErrorValue)
						{
							try
							{
								LantavoTracer.TraceWarning("Card reader/service is not available (0x{0:x8}).", errorValue);
							}
							finally
							{
								_lastError = windowsScardErrorValue;
							}
						}
						break;
					default:
						LantavoTracer.TraceError("Card reader/service reported error: 0x{0:x8}.", errorValue);
						break;
				}
			}
			catch (Exception exception)
			{
				LantavoTracer.TraceException(exception, "Unable to parse the value 0x{0:x8}.", errorValue);
			}
		}

		/// <summary>
		/// Retrieves the name of the reader to connect to.
		/// </summary>
		/// <returns>The name of the reader, or empty string.</returns>
		private string DetectReader()
		{
			var readers = string.Empty;

			var readerCount = 0;
			var foundMatchingReader = false;

			var names = GetAvailableReaders();

			if (names != null)
			{
				// With a name filter, the first reader whose name contains it wins. No match gives
				// an empty string even when readers are present.
				if (!string.IsNullOrEmpty(_cardReaderName))
				{
					foreach (var name in names)
					{
						if (name.Contains(_cardReaderName) && !foundMatchingReader)
						{
							readers = name;
							foundMatchingReader = true;
						}

						readerCount++;
					}
				}
				else
				{
					readers = names.FirstOrDefault();
				}
			}

			// The reader list is traced only when the result differs from the previous one.
			if (!String.Equals(readers, _backupCardReaderDetectionResult))
			{
				if (names != null)
				{
					LantavoTracer.TraceInfo("found {0} readers.", names.Count());
					foreach (var name in names)
					{
						LantavoTracer.TraceInfo("Reader {0:#0}: {1}", readerCount, name);
					}

					if (foundMatchingReader)
					{
						LantavoTracer.TraceInfo("Found matching reader \"{0}\".", readers);
					}
				}
				else
				{
					LantavoTracer.TraceWarning("GetAvailableReaders returned null.");
				}

				_backupCardReaderDetectionResult = readers;
			}

			GC.KeepAlive(this);

			return readers;
		}

		/// <summary>
		/// Activates polling for cards.
		/// </summary>
		/// <param name="active">If set to <see langword="true" /> polling is activated otherwise polling is stopped.</param>
		private void SetPolling(bool active)
		{
			// Starting while already running, or stopping while already stopped, does nothing.
			if (active && !_pollIsOperating)
			{
				// start polling
				_pollIsOperating = true;
				// The first check runs at once, then every second.
				var dueTime = TimeSpan.FromSeconds(0);
				var interval = TimeSpan.FromSeconds(1);
				// A new source is created for each start, since a cancelled one cannot be reused.
				_pollingCancellationToken = new CancellationTokenSource();
				LantavoTaskExtensions.WaitNot(DoPeriodicWorkAsync(dueTime, interval, _pollingCancellationToken.Token),
					nameof(LantavoWinScardReaderProvider) + "." + nameof(SetPolling) + ": DoPeriodicWorkAsync");
			}
			else if (!active && _pollIsOperating)
			{
				// cancel thread
				_pollingCancellationToken.Cancel();
				_pollingCancellationToken.Token.WaitHandle.WaitOne();
				_pollingCancellationToken.Dispose();
				_pollIsOperating = false;
			}
		}

		private async Task DoPeriodicWorkAsync(TimeSpan dueTime, TimeSpan interval, CancellationToken token)
		{
			if (dueTime > TimeSpan.Zero)
			{
				await Task.Delay(dueTime, token).ConfigureAwait(true);
			}

			var newCardId = string.Empty;

			// Cancellation also interrupts the delay below, which then throws and ends the task.
			while (!token.IsCancellationRequested)
			{
				// do the actual work
				if (CheckAvailableContextAndReader())
				{
					// When the context or reader is unavailable, newCardId keeps its last value.
					if (CheckForCardPresent())
					{
						newCardId = String.Copy(ReadCurrentCardId());
					}
					else
					{
						newCardId = String.Empty;
						// Clearing the last id when the card is gone lets the same card be
						// reported again when it returns.
						_cardId = String.Empty;
					}
				}

				// A card left on the reader is reported only once, because only a non-empty id
				// that differs from the last one raises CardFound.
				if (!string.IsNullOrEmpty(newCardId) && (_cardId != newCardId))
				{
					_cardId = newCardId;
					OnCardFound(new CardFoundEventArgs(_cardId));
				}

				// sleep for the specified amount of time
				if (interval > TimeSpan.Zero)
				{
					await Task.Delay(interval, token).ConfigureAwait(true);
				}
			}
		}

		/// <summary>
		/// Checks for a card present.
		/// </summary>
		/// <returns><see langword="true" /> if a card is present, <see langword="false" /> otherwise.</returns>
		private bool CheckForCardPresent()
		{
			var active = false;
			var readerState = new[]
			{ new ScardReaderState { Reader = CurrentReader, EventState = 0, CurrentState = 0 } };

			// A 10 ms timeout keeps each poll short.
			var error = NativeMethods.SCardGetStatusChange(_context, 10, readerState, 1);

			if (error == 0)
			{
				active = (readerState[0].EventState & (uint)ScardState.Present) == (uint)ScardState.Present;
			}
			else if (error != _lastTracedSuccessOfCardPresenceTest)
			{
				LantavoTracer.TraceError("SCardGetStatusChange returned error {0}. Will no longer log any errors with same error code.", error);
				_lastTracedSuccessOfCardPresenceTest = error;
			}

			GC.KeepAlive(this);

			return active;
		}

		// adopted from: http://msdn.microsoft.com/en-us/library/b1yfkh5e.aspx

		protected virtual void Dispose(bool disposing)
		{
			if (!_disposed)
			{
				// On the finalizer path only the native context is released, because managed
				// objects may already be finalized.
				if (disposing)
				{
					SetPolling(false);
					_pollingCancellationToken?.Dispose();

					if (_managementEventWatcherCreation != null)
					{
						// The watcher is stopped before unsubscribing and disposing, so no further
						// callback runs on it.
						_managementEventWatcherCreation.Stop();
						// Remove the event handler
						_managementEventWatcherCreation.EventArrived -= USBEventArrived_Creation;
						// dispose the object as we do not need it anymore
						_managementEventWatcherCreation.Dispose();
						_managementEventWatcherCreation = null;
					}

					if (_managementEventWatcherDeletion != null)
					{
						_managementEventWatcherDeletion.Stop();
						// Remove the event handler
						_managementEventWatcherDeletion.EventArrived -= USBEventArrived_Deletion;
						// dispose the object as we do not need it anymore
						_managementEventWatcherDeletion.Dispose();
						_managementEventWatcherDeletion = null;
					}
				}

				// Released on both paths because the context is a native handle.
				if (_context != IntPtr.Zero)
				{
					var error = NativeMethods.SCardReleaseContext(_context);
					if (error != 0)
					{
						TraceWinScardError(error);
					}

					_context = IntPtr.Zero;
				}

				// Makes further calls do nothing.
				_disposed = true;
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		~LantavoWinScardReaderProvider()
		{
			Dispose(false);
		}

		#region PropertyChanged boilerplate

		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
		{
			PropertyChanged.Raise(this, e);
		}

		/// <summary>
		/// CallerMemberName fills in the calling property name, such as "CurrentReader".
		/// </summary>
		protected void OnPropertyChanged([CallerMemberName] String propertyName = null)
		{
			PropertyChanged.Raise(this, new PropertyChangedEventArgs(propertyName));
		}

		#endregion

		#region internal

		internal static byte?[] CmdReadBlocks(IntPtr cardHandle, int block, uint activeProtocol)
		{
			// Holds four consecutive blocks of 16 bytes; bytes of a block that failed to read stay
			// null.
			var data = new byte?[64];
			for (var ii = 0; ii <= 3; ii++)
			{
				var subData = CmdReadBinaryBlock(cardHandle, block + ii, 16, activeProtocol);
				// A failure comes back as an empty array rather than null, so a failed block
				// leaves its 16 entries null.
				if (subData != null)
				{
					for (var jj = 0; jj < subData.Length; jj++)
					{
						data[ii * 16 + jj] = subData[jj];
					}
				}
			}

			return data;
		}

		internal static byte[] GetRowData(string hex)
		{
			// Uses two hex digits per byte; an odd length or a non-hex character throws.
			var numberChars = hex.Length;
			var bytes = new byte[numberChars / 2];

			for (var i = 0; i < numberChars; i += 2)
				bytes[i / 2] = Convert.ToByte(hex.Substring(i, 2), 16);

			return bytes;
		}

		internal static bool CmdLoadKey(IntPtr card, int keySlot, string authenticationKey, uint activeProtocol)
		{
			//LOAD AUTHENTICATION KEY

			//0xFF: CLA - Class
			//0x82: INS - Instruction
			//'0xYG: data (key)

			var chainOfData = GetRowData(authenticationKey.Replace(" ", ""));

			// Only slots 0 and 1 are accepted. The key was converted above, outside the try, so a
			// malformed key throws to the caller.
			if (keySlot < 0 || keySlot > 1)
				return false;

			// Lc is fixed at 6, so the key must be 6 bytes, which is 12 hex digits.
			var sendBuffer = new List<byte> { 0xFF, 0x82, 0x00, (byte)keySlot, 0x06 };
			var bKeyArray = chainOfData;
			var cmdLoadKeyList = new List<byte>(sendBuffer.Count + bKeyArray.Length);
			cmdLoadKeyList.AddRange(sendBuffer);
			cmdLoadKeyList.AddRange(bKeyArray);

			List<byte> cmdLoadKey = cmdLoadKeyList;
			var resultSize = 2;
			var resultBuffer = new byte[resultSize];

			var request = new ScardIoRequest
			{
				Protocol = activeProtocol,
				PciLength = (uint)Marshal.SizeOf(typeof(ScardIoRequest))
			};

			try
			{
				var error = NativeMethods.SCardTransmit(card, ref request, cmdLoadKey.ToArray(), cmdLoadKey.Count,
					IntPtr.Zero, resultBuffer, ref resultSize);

				// The reply must be exactly the two status bytes, and they must be 90 00.
				if (error != 0 || resultBuffer.Length != resultSize)
					return false;

				// BitConverter gives upper-case hex joined by dashes, such as "90-00".
				if (BitConverter.ToString(new ReadOnlySpan<byte>(resultBuffer).ToArray()).EndsWith("90-00", StringComparison.InvariantCultureIgnoreCase))
					return true;
			}
			catch
			{
				return false;
			}

			return false;
		}

		internal static bool CmdAuthenticate(IntPtr card, int block, NativeMethods.AuthenticationKeyType keyType,
			int keySlot, uint activeProtocol)
		{
			// AUTHENTICATE

			//'0xFF: CLA - Class
			//'0x86: INS - Instruction
			//'0x00: P1 } P1 and p2 form the address code field with the high order byte first i.e. P1, P2 =  0x00, 0x00 -> this is the address
			//'0x00: P2 } unused bytes are set to 0x00
			//'0x05: LC - Length of data to read
			//'0x01: Version number
			//'0x00: reserved
			//'0xYY: Block
			//'0xZZ: Key Type (Key A = 60h/ Key B = 61h)
			//'0xXX: Key Slot 0x00 - 0x1F

			var sendBuff = new byte[] { 0xFF, 0x86, 0x00, 0x00, 0x05, 0x01, 0x00, (byte)block, (byte)keyType, (byte)keySlot };
			// Block, key type and slot are each sent as one byte, so values above 255 are
			// truncated.
			var outBytes = 2;
			var result = new byte[outBytes];

			var request = new ScardIoRequest
			{
				Protocol = activeProtocol,
				PciLength = (uint)Marshal.SizeOf(typeof(ScardIoRequest))
			};

			try
			{
				var error = NativeMethods.SCardTransmit(card, ref request, sendBuff, sendBuff.Length, IntPtr.Zero, result, ref outBytes);

				// The reply must be exactly the status word 90 00.
				if (error != 0 || result.Length != outBytes)
					return false;

				if (BitConverter.ToString(new ReadOnlySpan<byte>(result).ToArray()).EndsWith("90-00", StringComparison.InvariantCultureIgnoreCase))
					return true;
			}
			catch
			{
				return false;
			}

			return false;
		}

		internal static byte[] CmdReadBinaryBlock(IntPtr card, int block, int bytesToRead, uint activeProtocol)
		{
			var sendBuff = new byte[] { 0xFF, 0xB0, 0x00, (byte)block, (byte)bytesToRead };
			// Get a response plus 90-00 trailer
			var outBytes = (byte)bytesToRead + 2;
			// Block number and length are each sent as one byte.
			var result = new byte[outBytes];
			var ioRequest = new ScardIoRequest
			{
				Protocol = activeProtocol,
				PciLength = (uint)Marshal.SizeOf(typeof(ScardIoRequest))
			};

			try
			{
				var error = NativeMethods.SCardTransmit(card, ref ioRequest, sendBuff, sendBuff.Length, IntPtr.Zero, result, ref outBytes);
				// A short reply counts as failure, since all 16 data bytes plus the status word
				// must come back. Failures return an empty array rather than null.
				if (error != 0 || result.Length != outBytes)
					return Array.Empty<byte>();

				if (BitConverter.ToString(new ReadOnlySpan<byte>(result).ToArray()).EndsWith("90-00", StringComparison.InvariantCultureIgnoreCase))
					return result.Take(outBytes - 2).ToArray();
			}
			catch
			{
				return Array.Empty<byte>();
			}

			return Array.Empty<byte>();
		}

		#endregion
	}
}
