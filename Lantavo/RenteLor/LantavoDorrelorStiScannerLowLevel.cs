/*
 * Wraps a Still Image device (IStiDevice) so that each scanner command is one method call. Each
 * method builds a command structure and any payload, copies them into unmanaged memory and sends
 * them through the device's Escape call. Every device round-trip runs inside a monitor lock on a
 * shared object, in this order: allocate and marshal the buffers, LockDevice with the configured
 * timeout, Escape, UnLockDevice, free the buffers, then trace the outcome. The interface version
 * chosen at construction sets the Escape code for commands that expect no reply, and decides
 * whether an outgoing payload travels as a second buffer or is appended to the command by
 * ConcatCommandWithData. Read methods decode their fixed-size reply only when the device reports
 * exactly that many bytes; otherwise they return the structure's ResultEmpty placeholder along
 * with the status code.
 */
namespace De.Lantavo.RenteLor
{
	using De.Lantavo.Common;
	using De.Lantavo.Scanner;

	using System;
	using System.Linq;
	using System.Runtime.InteropServices;

	/// <summary>
	/// Holds no mutable state: the four readonly fields are set once in the constructor. Calls from
	/// several threads are serialized only by the monitor on _synchronizingObject. Each public
	/// command method returns the raw integer status it got from the device, and read methods also
	/// return a decoded tuple, so callers must check both.
	/// </summary>
	internal class LantavoDorrelorStiScannerLowLevel
	{
		#region constants

		/// <summary>
		/// Used when the constructor receives a timeout of zero or less. It is passed unchanged to
		/// LockDevice, in whatever unit IStiDevice defines for that argument.
		/// </summary>
		public const int TIME_OUT_DEFAULT = 5000;

		#endregion

		#region fields

		/// <summary>
		/// Every device round-trip is wrapped in a monitor lock on this object. If several
		/// instances are given the same object, their commands are serialized against each other as
		/// well as within one instance.
		/// </summary>
		readonly object _synchronizingObject;
		readonly IStiDevice _stiDevice;
		/// <summary>
		/// The constructor only accepts 1 or 2. The methods test for 2 and treat every other value
		/// as version 1. Version 2 sends no-reply commands with Escape code 8193 and merges write
		/// payloads into the command buffer. Version 1 uses 4097 and passes the payload as a
		/// separate buffer. Commands that read a reply use 4098 under both versions.
		/// </summary>
		readonly int _interfaceVersion;
		/// <summary>
		/// Always positive after construction. For example, a timeOut of 0 or -1 becomes 5000,
		/// while 1200 stays 1200.
		/// </summary>
		readonly int _timeOut;

		#endregion

		#region constructors

		public LantavoDorrelorStiScannerLowLevel( IStiDevice stiDevice, int interfaceVersion, int timeOut, object synchronizingObject )
		{
			// A null device throws ArgumentNullException before the version is even checked, so a
			// half-built instance never exists.
			this._stiDevice = stiDevice ?? throw new ArgumentNullException( nameof( stiDevice ) );

			// Any other value, for example 0 or 3, throws ArgumentException. That guarantee is
			// what lets every method use a simple two-way branch on the version.
			if ( interfaceVersion != 1 && interfaceVersion != 2 )
			{
				throw new ArgumentException( "Version not supported", nameof( interfaceVersion ) );
			}

			this._interfaceVersion = interfaceVersion;

			// Zero is not accepted as "no wait": a timeout of 0 becomes the default, just like a
			// negative one.
			this._timeOut = timeOut > 0 ? timeOut : TIME_OUT_DEFAULT;

			// Without a shared object, each instance locks its own private object. Two instances
			// that talk to the same device are then not serialized by this monitor; only
			// LockDevice stands between them.
			this._synchronizingObject = synchronizingObject ?? new object();
		}

		#endregion

		#region public framework methods

		/// <summary>
		/// Sends a command with no payload and no reply buffer. It returns the Escape status, or
		/// the LockDevice status when the device could not be locked. Zero is the value the code
		/// treats as a successful lock.
		/// </summary>
		public int TestUnitReady()
		{
			int stiResult;
			int lockStiResult;

			lock ( this._synchronizingObject )
			{
				// The structure is marshalled into freshly allocated unmanaged memory. That memory
				// is released at the end of the lock block, after the device has been unlocked.
				var command = new TestUnitReadyCommand( 0 );
				int cmdLen = Marshal.SizeOf( command );
				var cmdPtr = Marshal.AllocHGlobal( cmdLen );
				Marshal.StructureToPtr( command, cmdPtr, true );

				// The monitor stays held while LockDevice runs with _timeOut. Other callers on the
				// same synchronizing object therefore wait for the whole lock attempt as well as
				// the command.
				lockStiResult = this._stiDevice.LockDevice( this._timeOut );
				if ( lockStiResult == 0 )
				{
					// Version 2 uses 8193 and version 1 uses 4097. The reply buffer is IntPtr.Zero
					// with length 0 because this command expects no data back.
					stiResult = this._stiDevice.Escape( ( this._interfaceVersion == 2 ? 8193 : 4097 ), cmdPtr, cmdLen, IntPtr.Zero, 0, out var actualDataSize );
					// The unlock status overwrites the lock status, so on this path the traced
					// LockStiResult shows the unlock result. It never changes the value returned
					// to the caller.
					lockStiResult = this._stiDevice.UnLockDevice();

					// Any nonzero reply size is only traced. The Escape status is still returned
					// unchanged, so callers cannot see this condition from the return value.
					if ( actualDataSize != 0 )
					{
						LantavoTracer.TraceWarning( "ActualDataSize is invalid! Should be 0 but is {0}", actualDataSize );
					}
				}
				else
				{
					// When locking fails, Escape is never called and the caller gets the lock
					// status in place of a command status.
					stiResult = lockStiResult;
				}

				Marshal.FreeHGlobal( cmdPtr );
			}

			// Tracing happens after the monitor is released, so log output does not lengthen the
			// time other callers wait.
			LantavoTracer.TraceDebug( "StiResult: 0x{0:x8} (LockStiResult: 0x{1:x8})", stiResult, lockStiResult );

			return stiResult;
		}

		/// <summary>
		/// Reads a fixed-size RequestSenseData reply and returns the Escape status together with
		/// the decoded fields. A failed lock, or a reply of any other length, yields
		/// RequestSenseData.ResultEmpty instead. Callers should therefore check Valid as well as
		/// the status.
		/// </summary>
		public (int StiResult, (bool Valid, bool EOM, bool ILI, uint ErrorCode, uint Info)) RequestSense()
		{
			int stiResult;
			int lockStiResult;
			(bool Valid, bool EOM, bool ILI, uint ErrorCode, uint Info) result;

			lock ( this._synchronizingObject )
			{
				// The reply buffer is sized from the marshalled structure. That single size is
				// announced in the command, passed as the reply-buffer length, and then required
				// of the device's reply.
				var dataLen = Marshal.SizeOf( typeof( RequestSenseData ) );
				var dataPtr = Marshal.AllocHGlobal( dataLen );

				// The length is cast to byte, so the structure must stay below 256 bytes. A
				// 260-byte layout, for example, would be announced as 4.
				var command = new RequestSenseCommand( 3, (byte)dataLen );
				int cmdLen = Marshal.SizeOf( command );
				var cmdPtr = Marshal.AllocHGlobal( cmdLen );
				Marshal.StructureToPtr( command, cmdPtr, true );

				lockStiResult = this._stiDevice.LockDevice( this._timeOut );
				if ( lockStiResult == 0 )
				{
					// Commands that read a reply use Escape code 4098 under both interface
					// versions, with the command as the input buffer and dataPtr as the reply
					// buffer.
					stiResult = this._stiDevice.Escape( 4098, cmdPtr, cmdLen, dataPtr, dataLen, out var actualDataSize );
					lockStiResult = this._stiDevice.UnLockDevice();

					// Only an exact-length reply is decoded. A shorter reply would leave part of
					// the unmanaged buffer uninitialized, so it is replaced by the empty result.
					if ( actualDataSize == dataLen )
					{
						// PtrToStructure copies the bytes into a managed value, and Result
						// converts that value into the returned tuple. Freeing dataPtr afterward
						// therefore does not affect the result.
						result = ( (RequestSenseData)Marshal.PtrToStructure( dataPtr, typeof( RequestSenseData ) ) ).Result;
					}
					else
					{
						LantavoTracer.TraceWarning( "ActualDataSize is invalid! Should be {0} but is {1}", dataLen, actualDataSize );

						// The Escape status is kept even though the reply is discarded, so a zero
						// status can come back paired with the empty result.
						result = RequestSenseData.ResultEmpty();
					}
				}
				else
				{
					stiResult = lockStiResult;

					result = RequestSenseData.ResultEmpty();
				}

				// The command buffer and the reply buffer are both freed only here, after
				// UnLockDevice, whichever branch was taken.
				Marshal.FreeHGlobal( cmdPtr );
				Marshal.FreeHGlobal( dataPtr );
			}

			LantavoTracer.TraceDebug( "StiResult: 0x{0:x8} [Valid={1}, EOM={2}, ILI={3}, Error=0x{4:x8}, Info={5}] (LockStiResult: 0x{6:x8})", stiResult, result.Valid, result.EOM, result.ILI, result.ErrorCode, result.Info, lockStiResult );

			return ( stiResult, result );
		}

		/// <summary>
		/// Follows the same read pattern as RequestSense, using InquiryData. Here the length goes
		/// into the command as ushort rather than byte, so layouts up to 65535 bytes are announced
		/// correctly.
		/// </summary>
		public (int StiResult, (bool Valid, string VendorId, string ProductId, string FirmwareRevision) Result) Inquiry()
		{
			int stiResult;
			int lockStiResult;
			( bool Valid, string VendorId, string ProductId, string FirmwareRevision ) result;

			lock ( this._synchronizingObject )
			{
				var dataLen = Marshal.SizeOf( typeof( InquiryData ) );
				var dataPtr = Marshal.AllocHGlobal( dataLen );

				var command = new InquiryCommand( 0x12, (ushort)dataLen );
				int cmdLen = Marshal.SizeOf( command );
				var cmdPtr = Marshal.AllocHGlobal( cmdLen );
				// The memory was just allocated and holds no earlier structure, so nothing has to
				// be released before writing into it.
				Marshal.StructureToPtr( command, cmdPtr, false );

				lockStiResult = this._stiDevice.LockDevice( this._timeOut );
				if ( lockStiResult == 0 )
				{
					stiResult = this._stiDevice.Escape( 4098, cmdPtr, cmdLen, dataPtr, dataLen, out var actualDataSize );
					lockStiResult = this._stiDevice.UnLockDevice();

					if ( actualDataSize == dataLen )
					{
						// The vendor, product and firmware revision strings come from
						// InquiryData.Result. They are decoded only from a full-length reply.
						result = ( (InquiryData)Marshal.PtrToStructure( dataPtr, typeof( InquiryData ) ) ).Result;
					}
					else
					{
						LantavoTracer.TraceWarning( "ActualDataSize is invalid! Should be {0} but is {1}", dataLen, actualDataSize );

						result = InquiryData.ResultEmpty();
					}
				}
				else
				{
					stiResult = lockStiResult;

					result = InquiryData.ResultEmpty();
				}

				Marshal.FreeHGlobal( cmdPtr );
				Marshal.FreeHGlobal( dataPtr );
			}

			// The three strings are traced as returned, which gives the log a record of the
			// identification reported by the device.
			LantavoTracer.TraceDebug( "StiResult: 0x{0:x8} [Valid={1}, Vendor={2}, Product={3}, Revision={4}] (LockStiResult: 0x{5:x8})", stiResult, result.Valid, result.VendorId, result.ProductId, result.FirmwareRevision, lockStiResult );

			return ( stiResult, result );
		}

		/// <summary>
		/// A no-payload command with the same flow and return value as TestUnitReady. Only the
		/// argument given to ReserveUnitCommand differs.
		/// </summary>
		public int ReserveUnit()
		{
			int stiResult;
			int lockStiResult;

			lock ( this._synchronizingObject )
			{
				var command = new ReserveUnitCommand( 0x16 );
				int cmdLen = Marshal.SizeOf( command );
				var cmdPtr = Marshal.AllocHGlobal( cmdLen );
				Marshal.StructureToPtr( command, cmdPtr, true );

				lockStiResult = this._stiDevice.LockDevice( this._timeOut );
				if ( lockStiResult == 0 )
				{
					// As in every no-reply command, the Escape code follows the interface version,
					// and no reply buffer is passed.
					stiResult = this._stiDevice.Escape( this._interfaceVersion == 2 ? 8193 : 4097, cmdPtr, cmdLen, IntPtr.Zero, 0, out var actualDataSize );
					lockStiResult = this._stiDevice.UnLockDevice();

					if ( actualDataSize != 0 )
					{
						LantavoTracer.TraceWarning( "ActualDataSize is invalid! Should be 0 but is {0}", actualDataSize );
					}
				}
				else
				{
					stiResult = lockStiResult;
				}

				Marshal.FreeHGlobal( cmdPtr );
			}

			LantavoTracer.TraceDebug( "StiResult: 0x{0:x8} (LockStiResult: 0x{1:x8})", stiResult, lockStiResult );

			return stiResult;
		}

		/// <summary>
		/// A no-payload command sent with ReleaseUnitCommand. This class keeps no record of a
		/// reservation, so pairing it with ReserveUnit is left entirely to the caller.
		/// </summary>
		public int ReleaseUnit()
		{
			int stiResult;
			int lockStiResult;

			lock ( this._synchronizingObject )
			{
				var command = new ReleaseUnitCommand( 0x17 );
				int cmdLen = Marshal.SizeOf( command );
				var cmdPtr = Marshal.AllocHGlobal( cmdLen );
				Marshal.StructureToPtr( command, cmdPtr, true );

				lockStiResult = this._stiDevice.LockDevice( this._timeOut );
				if ( lockStiResult == 0 )
				{
					stiResult = this._stiDevice.Escape( this._interfaceVersion == 2 ? 8193 : 4097, cmdPtr, cmdLen, IntPtr.Zero, 0, out var actualDataSize );
					lockStiResult = this._stiDevice.UnLockDevice();

					if ( actualDataSize != 0 )
					{
						LantavoTracer.TraceWarning( "ActualDataSize is invalid! Should be 0 but is {0}", actualDataSize );
					}
				}
				else
				{
					stiResult = lockStiResult;
				}

				Marshal.FreeHGlobal( cmdPtr );
			}

			LantavoTracer.TraceDebug( "StiResult: 0x{0:x8} (LockStiResult: 0x{1:x8})", stiResult, lockStiResult );

			return stiResult;
		}

		/// <summary>
		/// Sends ScanCommand with no payload and returns when Escape returns. This method reads no
		/// image bytes; Read_ImageData is the method that copies them out.
		/// </summary>
		public int Scan()
		{
			int stiResult;
			int lockStiResult;

			lock ( this._synchronizingObject )
			{
				var command = new ScanCommand( 0x1b );
				int cmdLen = Marshal.SizeOf( command );
				var cmdPtr = Marshal.AllocHGlobal( cmdLen );
				Marshal.StructureToPtr( command, cmdPtr, true );

				lockStiResult = this._stiDevice.LockDevice( this._timeOut );
				if ( lockStiResult == 0 )
				{
					stiResult = this._stiDevice.Escape( this._interfaceVersion == 2 ? 8193 : 4097, cmdPtr, cmdLen, IntPtr.Zero, 0, out var actualDataSize );
					lockStiResult = this._stiDevice.UnLockDevice();

					if ( actualDataSize != 0 )
					{
						LantavoTracer.TraceWarning( "ActualDataSize is invalid! Should be 0 but is {0}", actualDataSize );
					}
				}
				else
				{
					stiResult = lockStiResult;
				}

				Marshal.FreeHGlobal( cmdPtr );
			}

			LantavoTracer.TraceDebug( "StiResult: 0x{0:x8} (LockStiResult: 0x{1:x8})", stiResult, lockStiResult );

			return stiResult;
		}

		/// <summary>
		/// Sends SendDiagnosticCommand with no payload and no reply buffer. It returns only the
		/// status code, so any details have to be fetched with another command.
		/// </summary>
		public int SendDiagnostic()
		{
			int stiResult;
			int lockStiResult;

			lock ( this._synchronizingObject )
			{
				var command = new SendDiagnosticCommand( 0x1d );
				int cmdLen = Marshal.SizeOf( command );
				var cmdPtr = Marshal.AllocHGlobal( cmdLen );
				Marshal.StructureToPtr( command, cmdPtr, true );

				lockStiResult = this._stiDevice.LockDevice( this._timeOut );
				if ( lockStiResult == 0 )
				{
					stiResult = this._stiDevice.Escape( this._interfaceVersion == 2 ? 8193 : 4097, cmdPtr, cmdLen, IntPtr.Zero, 0, out var actualDataSize );
					lockStiResult = this._stiDevice.UnLockDevice();

					if ( actualDataSize != 0 )
					{
						LantavoTracer.TraceWarning( "ActualDataSize is invalid! Should be 0 but is {0}", actualDataSize );
					}
				}
				else
				{
					stiResult = lockStiResult;
				}

				Marshal.FreeHGlobal( cmdPtr );
			}

			LantavoTracer.TraceDebug( "StiResult: 0x{0:x8} (LockStiResult: 0x{1:x8})", stiResult, lockStiResult );

			return stiResult;
		}

		/// <summary>
		/// Raw form of SetWindow. imageComposition and bitPerPixel are passed through unchecked, so
		/// their pairing is the caller's responsibility. The overload that takes
		/// LantavoDorrelorColorMode fills them in.
		/// </summary>
		public int SetWindow( ushort xResolution, ushort yResolution, uint upperLeftX, uint upperLeftY, uint width, uint length, byte brightness, byte contrast, byte imageComposition, byte bitPerPixel, byte documentType, byte documentSize, byte documentANSISize, bool automaticThreshold, bool removeBackground, byte sharpnessLevel, byte readKind, bool gammaValid, byte opticalAdjust, bool unload, bool startMd, byte gammaCorrection, bool despeckle )
		{
			// All parameters are traced before the lock is taken, so the log shows the request
			// even when the device is busy or locking fails.
			LantavoTracer.TraceInfo( "XResolution={0}, YResolution={1}, UpperLeftX={2}, UpperLeftY={3}, Width={4}, Length={5}, Brightness={6}, Contrast={7}, ImageComposition={8}, BitPerPixel={9}, DocumentType={10}, DocumentSize={11}, DocumentANSISize={12}, AutomaticThreshold={13}, RemoveBackground={14}, SharpnessLevel={15}, ReadKind={16}, GammaValid={17}, OpticalAdjust={18}, Unload={19}, StartMd={20}, GammaCorrection={21}, Despeckle={22}", xResolution, yResolution, upperLeftX, upperLeftY, width, length, brightness, contrast, imageComposition, bitPerPixel, documentType, documentSize, documentANSISize, automaticThreshold, removeBackground, sharpnessLevel, readKind, gammaValid, opticalAdjust, unload, startMd, gammaCorrection, despeckle );

			int stiResult;
			int lockStiResult;

			lock ( this._synchronizingObject )
			{
				// WindowData receives every value exactly as passed. No range or consistency check
				// happens in this method.
				var data = new WindowData( xResolution, yResolution, upperLeftX, upperLeftY, width, length, brightness, contrast, imageComposition, bitPerPixel, documentType, documentSize, documentANSISize, automaticThreshold, removeBackground, sharpnessLevel, readKind, gammaValid, opticalAdjust, unload, startMd, gammaCorrection, despeckle );
				var dataLen = Marshal.SizeOf( typeof( WindowData ) );
				var dataPtr = Marshal.AllocHGlobal( dataLen );
				Marshal.StructureToPtr( data, dataPtr, true );

				// The command carries the full WindowData length as an int, and those same bytes
				// go out as the payload.
				var command = new SetWindowCommand( 0x24, dataLen );
				int cmdLen = Marshal.SizeOf( command );
				var cmdPtr = Marshal.AllocHGlobal( cmdLen );
				Marshal.StructureToPtr( command, cmdPtr, true );

				lockStiResult = this._stiDevice.LockDevice( this._timeOut );
				if ( lockStiResult == 0 )
				{
					int actualDataSize;

					// Version 2 sends one merged buffer: the command, two zero bytes, then the
					// payload, with Escape code 8193 and no reply buffer. Version 1 passes the
					// payload to Escape as the second buffer with code 4097.
					if ( this._interfaceVersion == 2 )
					{
						var (cmdLen2, cmdPtr2) = ConcatCommandWithData( dataLen, dataPtr, cmdLen, cmdPtr );
						stiResult = this._stiDevice.Escape( 8193, cmdPtr2, cmdLen2, IntPtr.Zero, 0, out actualDataSize );
						// The merged buffer is owned here and freed right after Escape.
						// ConcatCommandWithData copies cmdPtr and dataPtr without taking them
						// over, so both are still freed below.
						Marshal.FreeHGlobal( cmdPtr2 );
					}
					else
					{
						stiResult = this._stiDevice.Escape( 4097, cmdPtr, cmdLen, dataPtr, dataLen, out actualDataSize );
					}

					lockStiResult = this._stiDevice.UnLockDevice();

					// A write is still expected to report zero bytes back. Any other value is only
					// traced and does not change the returned status.
					if ( actualDataSize != 0 )
					{
						LantavoTracer.TraceWarning( "ActualDataSize is invalid! Should be 0 but is {0}", actualDataSize );
					}
				}
				else
				{
					stiResult = lockStiResult;
				}

				Marshal.FreeHGlobal( cmdPtr );
				Marshal.FreeHGlobal( dataPtr );
			}

			LantavoTracer.TraceDebug( "StiResult: 0x{0:x8} (LockStiResult: 0x{1:x8})", stiResult, lockStiResult );

			return stiResult;
		}

		/// <summary>
		/// Converts colorMode into the raw composition and bits-per-pixel pair, then forwards
		/// everything to the raw overload with gammaValid set to true and gammaCorrection set to 2.
		/// For example, Gray becomes composition 2 with 8 bits per pixel, and Color becomes 5 with
		/// 24.
		/// </summary>
		public int SetWindow( ushort resolutionX, ushort resolutionY, uint upperLeftX, uint upperLeftY, uint width, uint length, byte brightness, byte contrast, LantavoDorrelorColorMode colorMode, byte documentType, byte documentSize, byte documentANSISize, bool automaticThreshold, bool removeBackground, byte sharpnessLevel, byte readKind, byte opticalAdjust, bool unload, bool startMd, bool despeckle )
		{
			byte imageComposition;
			byte bitPerPixel;

			// Only three modes are mapped. Any other LantavoDorrelorColorMode value, including a
			// member added to the enum later without a matching case here, throws
			// ArgumentException before the device is touched.
			switch ( colorMode )
			{
				case LantavoDorrelorColorMode.BlackWhite:
					imageComposition = 0;
					bitPerPixel = 1;
					break;

				case LantavoDorrelorColorMode.Gray:
					imageComposition = 2;
					bitPerPixel = 8;
					break;

				case LantavoDorrelorColorMode.Color:
					imageComposition = 5;
					bitPerPixel = 24;
					break;

				default:
					throw new ArgumentException( "Invalid value", nameof( colorMode ) );
			}

			// A fixed value. Callers who need a different gamma correction byte, or gammaValid
			// false, must call the raw overload.
			var gammaCorrection = (byte)2;

			// The argument order differs from this overload's own parameter list. true is inserted
			// after readKind as gammaValid, and gammaCorrection is inserted after startMd,
			// matching the raw signature slot by slot.
			return this.SetWindow( resolutionX, resolutionY, upperLeftX, upperLeftY, width, length, brightness, contrast, imageComposition, bitPerPixel, documentType, documentSize, documentANSISize, automaticThreshold, removeBackground, sharpnessLevel, readKind, true, opticalAdjust, unload, startMd, gammaCorrection, despeckle );
		}

		/// <summary>
		/// Sends the same SetWindowCommand code as SetWindow, but with only a WindowHeaderData
		/// built from 0 as payload. The announced length is therefore the header size, not the full
		/// window size.
		/// </summary>
		public int SetWindowReset()
		{
			int stiResult;
			int lockStiResult;

			lock ( this._synchronizingObject )
			{
				// The header is built from the single constructor argument 0, and no window values
				// are supplied.
				var data = new WindowHeaderData( 0 );
				var dataLen = Marshal.SizeOf( typeof( WindowHeaderData ) );
				var dataPtr = Marshal.AllocHGlobal( dataLen );
				Marshal.StructureToPtr( data, dataPtr, true );

				var command = new SetWindowCommand( 0x24, dataLen );
				int cmdLen = Marshal.SizeOf( command );
				var cmdPtr = Marshal.AllocHGlobal( cmdLen );
				Marshal.StructureToPtr( command, cmdPtr, true );

				lockStiResult = this._stiDevice.LockDevice( this._timeOut );
				if ( lockStiResult == 0 )
				{
					int actualDataSize;

					if ( this._interfaceVersion == 2 )
					{
						// The same version split as in SetWindow: merged buffer with code 8193 for
						// version 2, separate payload buffer with code 4097 otherwise.
						var (cmdLen2, cmdPtr2) = ConcatCommandWithData( dataLen, dataPtr, cmdLen, cmdPtr );
						stiResult = this._stiDevice.Escape( 8193, cmdPtr2, cmdLen2, IntPtr.Zero, 0, out actualDataSize );
						Marshal.FreeHGlobal( cmdPtr2 );
					}
					else
					{
						stiResult = this._stiDevice.Escape( 4097, cmdPtr, cmdLen, dataPtr, dataLen, out actualDataSize );
					}

					lockStiResult = this._stiDevice.UnLockDevice();

					if ( actualDataSize != 0 )
					{
						LantavoTracer.TraceWarning( "ActualDataSize is invalid! Should be 0 but is {0}", actualDataSize );
					}
				}
				else
				{
					stiResult = lockStiResult;
				}

				Marshal.FreeHGlobal( cmdPtr );
				Marshal.FreeHGlobal( dataPtr );
			}

			LantavoTracer.TraceDebug( "StiResult: 0x{0:x8} (LockStiResult: 0x{1:x8})", stiResult, lockStiResult );

			return stiResult;
		}

		/// <summary>
		/// Reads a WindowData-sized reply, but exposes only the Valid flag and the TBD field
		/// produced by WindowData.Result.
		/// </summary>
		public (int StiResult, (bool Valid, bool TBD)) GetWindow()
		{
			int stiResult;
			int lockStiResult;
			(bool Valid, bool TBD) result;

			lock ( this._synchronizingObject )
			{
				var dataLen = Marshal.SizeOf( typeof( WindowData ) );
				var dataPtr = Marshal.AllocHGlobal( dataLen );

				// Here the WindowData length is cast to byte, while SetWindow passes it as int. A
				// layout of 256 bytes or more would therefore be announced too short only in this
				// request.
				var command = new GetWindowCommand( 0x25, (byte)dataLen );
				int cmdLen = Marshal.SizeOf( command );
				var cmdPtr = Marshal.AllocHGlobal( cmdLen );
				Marshal.StructureToPtr( command, cmdPtr, false );

				lockStiResult = this._stiDevice.LockDevice( this._timeOut );
				if ( lockStiResult == 0 )
				{
					stiResult = this._stiDevice.Escape( 4098, cmdPtr, cmdLen, dataPtr, dataLen, out var actualDataSize );
					lockStiResult = this._stiDevice.UnLockDevice();

					if ( actualDataSize == dataLen )
					{
						result = ( (WindowData)Marshal.PtrToStructure( dataPtr, typeof( WindowData ) ) ).Result;
					}
					else
					{
						LantavoTracer.TraceWarning( "ActualDataSize is invalid! Should be {0} but is {1}", dataLen, actualDataSize );

						result = WindowData.ResultEmpty();
					}
				}
				else
				{
					stiResult = lockStiResult;

					result = WindowData.ResultEmpty();
				}

				Marshal.FreeHGlobal( cmdPtr );
				Marshal.FreeHGlobal( dataPtr );
			}

			// Only Valid and the two status codes are printed; the TBD field is left out of the
			// trace.
			LantavoTracer.TraceDebug( "StiResult: 0x{0:x8} [Valid={1}, TBD] (LockStiResult: 0x{2:x8})", stiResult, result.Valid, lockStiResult );

			return ( stiResult, result );
		}

		/// <summary>
		/// Fills the caller's array with up to imageData.Length bytes from the device. It returns
		/// whether the array was usable, the status, and the number of bytes copied. The whole
		/// array length is requested on every call.
		/// </summary>
		public (bool Valid, int StiResult, int ReadDataSize) Read_ImageData( byte[] imageData )
		{
			// A null or empty array short-circuits the method. No lock is taken, no device call is
			// made, and the result is (false, 0, 0).
			bool valid = imageData != null && imageData.Length > 0;

			LantavoTracer.TraceInfo( "{0}: Valid: {1}", nameof( this.Read_ImageData ), valid );

			int stiResult;
			int readDataSize;
			int lockStiResult;

			if ( valid )
			{
				LantavoTracer.TraceInfo( "ImageData-Length: {0}", imageData.Length );

				lock ( this._synchronizingObject )
				{
					// The unmanaged buffer matches the managed array's size, so the copy below can
					// never overrun imageData.
					int dataLen = imageData.Length;
					var dataPtr = Marshal.AllocHGlobal( dataLen );

					// The length goes in as int, with no byte cast, so large buffers are requested
					// at full size. The second argument is 0x00, where the fixed-size reads pass
					// other values.
					var command = new ReadCommand( 0x28, 0x00, dataLen );
					int cmdLen = Marshal.SizeOf( command );
					var cmdPtr = Marshal.AllocHGlobal( cmdLen );
					Marshal.StructureToPtr( command, cmdPtr, true );

					lockStiResult = this._stiDevice.LockDevice( this._timeOut );
					if ( lockStiResult == 0 )
					{
						stiResult = this._stiDevice.Escape( 4098, cmdPtr, cmdLen, dataPtr, dataLen, out var actualDataSize );
						lockStiResult = this._stiDevice.UnLockDevice();

						// Partial reads are accepted. For example, a 65536-byte array and a
						// 40000-byte reply put 40000 bytes at the start of imageData, and the
						// remaining 25536 entries keep their previous contents.
						if ( actualDataSize <= dataLen )
						{
							Marshal.Copy( dataPtr, imageData, 0, actualDataSize );

							readDataSize = actualDataSize;
						}
						else
						{
							// A reply larger than the buffer is not copied at all and is reported
							// as 0 bytes, though the Escape status is still returned.
							LantavoTracer.TraceWarning( "ActualDataSize is invalid! Should be {0} but is {1}", dataLen, actualDataSize );

							readDataSize = 0;
						}
					}
					else
					{
						// When locking fails, nothing is read, and the caller sees the lock status
						// with a read size of 0.
						stiResult = lockStiResult;

						readDataSize = 0;
					}

					Marshal.FreeHGlobal( cmdPtr );
					Marshal.FreeHGlobal( dataPtr );
				}
			}
			else
			{
				// Status 0 here does not mean the device accepted anything. Valid false is the
				// only sign that no command was sent.
				stiResult = 0;
				readDataSize = 0;
				lockStiResult = 0;
			}

			LantavoTracer.TraceDebug( "Valid: {0} StiResult: 0x{1:x8} [ReadData={2}] (LockStiResult: 0x{3:x8})", valid, stiResult, readDataSize, lockStiResult );

			return ( valid, stiResult, readDataSize );
		}

		/// <summary>
		/// Uses the same ReadCommand type as Read_ImageData, but with second argument 0x80 and the
		/// length cast to byte. The fixed PixelSizeData reply is decoded into four unsigned counts.
		/// </summary>
		public (int StiResult, (bool Valid, uint Hpel, uint Vpel, uint Hdel, uint Vdel)) Read_PixelSizeData()
		{
			int stiResult;
			int lockStiResult;
			(bool Valid, uint Hpel, uint Vpel, uint Hdel, uint Vdel) result;

			lock ( this._synchronizingObject )
			{
				var dataLen = Marshal.SizeOf( typeof( PixelSizeData ) );
				var dataPtr = Marshal.AllocHGlobal( dataLen );

				var command = new ReadCommand( 0x28, 0x80, (byte)dataLen );
				int cmdLen = Marshal.SizeOf( command );
				var cmdPtr = Marshal.AllocHGlobal( cmdLen );
				Marshal.StructureToPtr( command, cmdPtr, true );

				lockStiResult = this._stiDevice.LockDevice( this._timeOut );
				if ( lockStiResult == 0 )
				{
					stiResult = this._stiDevice.Escape( 4098, cmdPtr, cmdLen, dataPtr, dataLen, out var actualDataSize );
					lockStiResult = this._stiDevice.UnLockDevice();

					// As with the other fixed-size reads, a reply of any other length is discarded
					// rather than partly decoded.
					if ( actualDataSize == dataLen )
					{
						result = ( (PixelSizeData)Marshal.PtrToStructure( dataPtr, typeof( PixelSizeData ) ) ).Result;
					}
					else
					{
						LantavoTracer.TraceWarning( "ActualDataSize is invalid! Should be {0} but is {1}", dataLen, actualDataSize );

						result = PixelSizeData.ResultEmpty();
					}
				}
				else
				{
					stiResult = lockStiResult;

					result = PixelSizeData.ResultEmpty();
				}

				Marshal.FreeHGlobal( cmdPtr );
				Marshal.FreeHGlobal( dataPtr );
			}

			LantavoTracer.TraceDebug( "StiResult: 0x{0:x8} [Valid={1}, HorizontalPixelElements={2}, VerticalPixelElements={3}, HorizontalDocumentElements={4}, VerticalDocumentElements={5}] (LockStiResult: 0x{6:x8})", stiResult, result.Valid, result.Hpel, result.Vpel, result.Hdel, result.Vdel, lockStiResult );

			return ( stiResult, result );
		}

		/// <summary>
		/// Sends ReadCommand with second argument 0x81 and decodes DocumentSizeData into several
		/// flags, a guide-width byte and three unsigned measurements. Any failure returns
		/// DocumentSizeData.ResultEmpty.
		/// </summary>
		public (int StiResult, (bool Valid, bool DExist, bool SST, bool AData, byte DocGuideWidth, bool FUp, bool Board, bool Start, uint DocumentLength, uint DocumentLeftX, uint DocumentWidth)) Read_DocumentSizeData()
		{
			int stiResult;
			int lockStiResult;
			(bool Valid, bool DExist, bool SST, bool AData, byte DocGuideWidth, bool FUp, bool Board, bool Start, uint DocumentLength, uint DocumentLeftX, uint DocumentWidth) result;

			lock ( this._synchronizingObject )
			{
				var dataLen = Marshal.SizeOf( typeof( DocumentSizeData ) );
				var dataPtr = Marshal.AllocHGlobal( dataLen );

				var command = new ReadCommand( 0x28, 0x81, (byte)dataLen );
				int cmdLen = Marshal.SizeOf( command );
				var cmdPtr = Marshal.AllocHGlobal( cmdLen );
				Marshal.StructureToPtr( command, cmdPtr, true );

				lockStiResult = this._stiDevice.LockDevice( this._timeOut );
				if ( lockStiResult == 0 )
				{
					stiResult = this._stiDevice.Escape( 4098, cmdPtr, cmdLen, dataPtr, dataLen, out var actualDataSize );
					lockStiResult = this._stiDevice.UnLockDevice();

					if ( actualDataSize == dataLen )
					{
						result = ( (DocumentSizeData)Marshal.PtrToStructure( dataPtr, typeof( DocumentSizeData ) ) ).Result;
					}
					else
					{
						LantavoTracer.TraceWarning( "ActualDataSize is invalid! Should be {0} but is {1}", dataLen, actualDataSize );

						result = DocumentSizeData.ResultEmpty();
					}
				}
				else
				{
					stiResult = lockStiResult;

					result = DocumentSizeData.ResultEmpty();
				}

				Marshal.FreeHGlobal( cmdPtr );
				Marshal.FreeHGlobal( dataPtr );
			}

			LantavoTracer.TraceDebug( "StiResult: 0x{0:x8} [Valid={1}, DExist={2}, SST={3}, AData={4}, DocGuideWidth={5}, FUp={6}, Board={7}, Start={8}, DocumentLength={9}, DocumentLeftX={10}, DocumentWidth={11}] (LockStiResult: 0x{12:x8})", stiResult, result.Valid, result.DExist, result.SST, result.AData, result.DocGuideWidth, result.FUp, result.Board, result.Start, result.DocumentLength, result.DocumentLeftX, result.DocumentWidth, lockStiResult );

			return ( stiResult, result );
		}

		/// <summary>
		/// Sends ReadCommand with second argument 0x93 and decodes EnvironmentInformationData. The
		/// last tuple element has no name and is returned but never traced.
		/// </summary>
		public (int StiResult, (bool Valid, uint TotalMemorySize, byte AutoStartMode, byte AutoStartWaitingTime, byte DocumentFormatType, byte)) Read_EnvironmentInformationData()
		{
			int stiResult;
			int lockStiResult;
			(bool Valid, uint TotalMemorySize, byte AutoStartMode, byte AutoStartWaitingTime, byte DocumentFormatType, byte) result;

			lock ( this._synchronizingObject )
			{
				var dataLen = Marshal.SizeOf( typeof( EnvironmentInformationData ) );
				var dataPtr = Marshal.AllocHGlobal( dataLen );

				var command = new ReadCommand( 0x28, 0x93, (byte)dataLen );
				int cmdLen = Marshal.SizeOf( command );
				var cmdPtr = Marshal.AllocHGlobal( cmdLen );
				Marshal.StructureToPtr( command, cmdPtr, true );

				lockStiResult = this._stiDevice.LockDevice( this._timeOut );
				if ( lockStiResult == 0 )
				{
					stiResult = this._stiDevice.Escape( 4098, cmdPtr, cmdLen, dataPtr, dataLen, out var actualDataSize );
					lockStiResult = this._stiDevice.UnLockDevice();

					if ( actualDataSize == dataLen )
					{
						result = ( (EnvironmentInformationData)Marshal.PtrToStructure( dataPtr, typeof( EnvironmentInformationData ) ) ).Result;
					}
					else
					{
						LantavoTracer.TraceWarning( "ActualDataSize is invalid! Should be {0} but is {1}", dataLen, actualDataSize );

						result = EnvironmentInformationData.ResultEmpty();
					}
				}
				else
				{
					stiResult = lockStiResult;

					result = EnvironmentInformationData.ResultEmpty();
				}

				Marshal.FreeHGlobal( cmdPtr );
				Marshal.FreeHGlobal( dataPtr );
			}

			// The unnamed last element is left out of this trace, so its value is visible only to
			// callers.
			LantavoTracer.TraceDebug( "StiResult: 0x{0:x8} [Valid={1}, TotalMemorySize={2}, AutoStartMode={3}, AutoStartWaitingTime={4}, DocumentFormatType={5}] (LockStiResult: 0x{6:x8})", stiResult, result.Valid, result.TotalMemorySize, result.AutoStartMode, result.AutoStartWaitingTime, result.DocumentFormatType, lockStiResult );

			return ( stiResult, result );
		}

		/// <summary>
		/// Places the loading flag into ObjectPositionCommand and sends it with no payload. The
		/// flag is traced before the lock so that the request is logged even if locking fails.
		/// </summary>
		public int ObjectPosition( bool loading )
		{
			LantavoTracer.TraceInfo( "Loading={0}", loading );

			int stiResult;
			int lockStiResult;

			lock ( this._synchronizingObject )
			{
				var command = new ObjectPositionCommand( 0x31, loading );
				int cmdLen = Marshal.SizeOf( command );
				var cmdPtr = Marshal.AllocHGlobal( cmdLen );
				Marshal.StructureToPtr( command, cmdPtr, true );

				lockStiResult = this._stiDevice.LockDevice( this._timeOut );
				if ( lockStiResult == 0 )
				{
					stiResult = this._stiDevice.Escape( this._interfaceVersion == 2 ? 8193 : 4097, cmdPtr, cmdLen, IntPtr.Zero, 0, out var actualDataSize );
					lockStiResult = this._stiDevice.UnLockDevice();

					if ( actualDataSize != 0 )
					{
						LantavoTracer.TraceWarning( "ActualDataSize is invalid! Should be 0 but is {0}", actualDataSize );
					}
				}
				else
				{
					stiResult = lockStiResult;
				}

				Marshal.FreeHGlobal( cmdPtr );
			}

			LantavoTracer.TraceDebug( "StiResult: 0x{0:x8} (LockStiResult: 0x{1:x8})", stiResult, lockStiResult );

			return stiResult;
		}

		/// <summary>
		/// Puts both flags into a command built with code 0xc0. CancelScanMode and GetScanMode pass
		/// 0xc1 and 0xc2 to their own command types.
		/// </summary>
		public int SetScanMode( bool hil, bool slow )
		{
			LantavoTracer.TraceInfo( "HIL={0}, Slow={1}", hil, slow );

			int stiResult;
			int lockStiResult;

			lock ( this._synchronizingObject )
			{
				var command = new SetScanModeCommand( 0xc0, hil, slow );
				int cmdLen = Marshal.SizeOf( command );
				var cmdPtr = Marshal.AllocHGlobal( cmdLen );
				Marshal.StructureToPtr( command, cmdPtr, true );

				lockStiResult = this._stiDevice.LockDevice( this._timeOut );
				if ( lockStiResult == 0 )
				{
					stiResult = this._stiDevice.Escape( this._interfaceVersion == 2 ? 8193 : 4097, cmdPtr, cmdLen, IntPtr.Zero, 0, out var actualDataSize );
					lockStiResult = this._stiDevice.UnLockDevice();

					if ( actualDataSize != 0 )
					{
						LantavoTracer.TraceWarning( "ActualDataSize is invalid! Should be 0 but is {0}", actualDataSize );
					}
				}
				else
				{
					stiResult = lockStiResult;
				}

				Marshal.FreeHGlobal( cmdPtr );
			}

			LantavoTracer.TraceDebug( "StiResult: 0x{0:x8} (LockStiResult: 0x{1:x8})", stiResult, lockStiResult );

			return stiResult;
		}

		/// <summary>
		/// A no-payload command with no parameters. It follows the same version-dependent Escape
		/// code as SetScanMode.
		/// </summary>
		public int CancelScanMode()
		{
			int stiResult;
			int lockStiResult;

			lock ( this._synchronizingObject )
			{
				var command = new CancelScanModeCommand( 0xc1 );
				int cmdLen = Marshal.SizeOf( command );
				var cmdPtr = Marshal.AllocHGlobal( cmdLen );
				Marshal.StructureToPtr( command, cmdPtr, true );

				lockStiResult = this._stiDevice.LockDevice( this._timeOut );
				if ( lockStiResult == 0 )
				{
					stiResult = this._stiDevice.Escape( this._interfaceVersion == 2 ? 8193 : 4097, cmdPtr, cmdLen, IntPtr.Zero, 0, out var actualDataSize );
					lockStiResult = this._stiDevice.UnLockDevice();

					if ( actualDataSize != 0 )
					{
						LantavoTracer.TraceWarning( "ActualDataSize is invalid! Should be 0 but is {0}", actualDataSize );
					}
				}
				else
				{
					stiResult = lockStiResult;
				}

				Marshal.FreeHGlobal( cmdPtr );
			}

			LantavoTracer.TraceDebug( "StiResult: 0x{0:x8} (LockStiResult: 0x{1:x8})", stiResult, lockStiResult );

			return stiResult;
		}

		/// <summary>
		/// Passes the caller's qualifier as the third argument of ReadScannerDataCommand, with 0xe0
		/// and 0x00 in front of it. The fixed EnvironmentDataSize reply gives a single DataSize
		/// value.
		/// </summary>
		public (int StiResult, (bool Valid, uint DataSize)) ReadScannerData_EnvironmentDataSize( ushort dataTypeQualifier )
		{
			LantavoTracer.TraceInfo( "DataTypeQualifier={0}", dataTypeQualifier );

			int stiResult;
			int lockStiResult;
			(bool Valid, uint DataSize) result;

			lock ( this._synchronizingObject )
			{
				var dataLen = Marshal.SizeOf( typeof( EnvironmentDataSize ) );
				var dataPtr = Marshal.AllocHGlobal( dataLen );

				// The qualifier is sent unchecked. Whatever value the caller passes reaches the
				// device as is.
				var command = new ReadScannerDataCommand( 0xe0, 0x00, dataTypeQualifier, (byte)dataLen );
				int cmdLen = Marshal.SizeOf( command );
				var cmdPtr = Marshal.AllocHGlobal( cmdLen );
				Marshal.StructureToPtr( command, cmdPtr, true );

				lockStiResult = this._stiDevice.LockDevice( this._timeOut );
				if ( lockStiResult == 0 )
				{
					stiResult = this._stiDevice.Escape( 4098, cmdPtr, cmdLen, dataPtr, dataLen, out var actualDataSize );
					lockStiResult = this._stiDevice.UnLockDevice();

					if ( actualDataSize == dataLen )
					{
						result = ( (EnvironmentDataSize)Marshal.PtrToStructure( dataPtr, typeof( EnvironmentDataSize ) ) ).Result;
					}
					else
					{
						LantavoTracer.TraceWarning( "ActualDataSize is invalid! Should be {0} but is {1}", dataLen, actualDataSize );

						result = EnvironmentDataSize.ResultEmpty();
					}
				}
				else
				{
					stiResult = lockStiResult;

					result = EnvironmentDataSize.ResultEmpty();
				}

				Marshal.FreeHGlobal( cmdPtr );
				Marshal.FreeHGlobal( dataPtr );
			}

			LantavoTracer.TraceDebug( "StiResult: 0x{0:x8} [Valid={1}, DataSize={2}] (LockStiResult: 0x{3:x8})", stiResult, result.Valid, result.DataSize, lockStiResult );

			return ( stiResult, result );
		}

		/// <summary>
		/// Sends ReadScannerDataCommand(0xe0, 0x01, 11, length) and decodes the reply as
		/// InformationIndicationK121Data. The K129 method sends the same three leading arguments,
		/// so only the announced length and the decoding layout differ between the two.
		/// </summary>
		public (int StiResult, (bool Valid, string Firmware, string Cpu, string Shading)) ReadScannerData_EnvironmentData_InformationIndicationK121Data()
		{
			int stiResult;
			int lockStiResult;
			(bool Valid, string Firmware, string Cpu, string Shading) result;

			lock ( this._synchronizingObject )
			{
				var dataLen = Marshal.SizeOf( typeof( InformationIndicationK121Data ) );
				var dataPtr = Marshal.AllocHGlobal( dataLen );

				// Because the request matches the K129 one apart from the length, the exact-size
				// check below is the only thing that tells the two reply layouts apart.
				var command = new ReadScannerDataCommand( 0xe0, 0x01, 11, (byte)dataLen );
				int cmdLen = Marshal.SizeOf( command );
				var cmdPtr = Marshal.AllocHGlobal( cmdLen );
				Marshal.StructureToPtr( command, cmdPtr, true );

				lockStiResult = this._stiDevice.LockDevice( this._timeOut );
				if ( lockStiResult == 0 )
				{
					stiResult = this._stiDevice.Escape( 4098, cmdPtr, cmdLen, dataPtr, dataLen, out var actualDataSize );
					lockStiResult = this._stiDevice.UnLockDevice();

					if ( actualDataSize == dataLen )
					{
						result = ( (InformationIndicationK121Data)Marshal.PtrToStructure( dataPtr, typeof( InformationIndicationK121Data ) ) ).Result;
					}
					else
					{
						LantavoTracer.TraceWarning( "ActualDataSize is invalid! Should be {0} but is {1}", dataLen, actualDataSize );

						result = InformationIndicationK121Data.ResultEmpty();
					}
				}
				else
				{
					stiResult = lockStiResult;

					result = InformationIndicationK121Data.ResultEmpty();
				}

				Marshal.FreeHGlobal( cmdPtr );
				Marshal.FreeHGlobal( dataPtr );
			}

			LantavoTracer.TraceDebug( "StiResult: 0x{0:x8} [Valid={1}, Firmware={2}, CPU={3}, Shading={4}] (LockStiResult: 0x{5:x8})", stiResult, result.Valid, result.Firmware, result.Cpu, result.Shading, lockStiResult );

			return ( stiResult, result );
		}

		/// <summary>
		/// Same request as the K121 method except for the length. If the device answers with the
		/// other layout's size, the exact-length check fails and
		/// InformationIndicationK129Data.ResultEmpty is returned.
		/// </summary>
		public (int StiResult, (bool Valid, string USBControllerFirmware, string ScannerControlSoftware, string FPGA)) ReadScannerData_EnvironmentData_InformationIndicationK129Data()
		{
			int stiResult;
			int lockStiResult;
			(bool Valid, string USBControllerFirmware, string ScannerControlSoftware, string FPGA) result;

			lock ( this._synchronizingObject )
			{
				var dataLen = Marshal.SizeOf( typeof( InformationIndicationK129Data ) );
				var dataPtr = Marshal.AllocHGlobal( dataLen );

				var command = new ReadScannerDataCommand( 0xe0, 0x01, 11, (byte)dataLen );
				int cmdLen = Marshal.SizeOf( command );
				var cmdPtr = Marshal.AllocHGlobal( cmdLen );
				Marshal.StructureToPtr( command, cmdPtr, true );

				lockStiResult = this._stiDevice.LockDevice( this._timeOut );
				if ( lockStiResult == 0 )
				{
					stiResult = this._stiDevice.Escape( 4098, cmdPtr, cmdLen, dataPtr, dataLen, out var actualDataSize );
					lockStiResult = this._stiDevice.UnLockDevice();

					if ( actualDataSize == dataLen )
					{
						result = ( (InformationIndicationK129Data)Marshal.PtrToStructure( dataPtr, typeof( InformationIndicationK129Data ) ) ).Result;
					}
					else
					{
						LantavoTracer.TraceWarning( "ActualDataSize is invalid! Should be {0} but is {1}", dataLen, actualDataSize );

						result = InformationIndicationK129Data.ResultEmpty();
					}
				}
				else
				{
					stiResult = lockStiResult;

					result = InformationIndicationK129Data.ResultEmpty();
				}

				Marshal.FreeHGlobal( cmdPtr );
				Marshal.FreeHGlobal( dataPtr );
			}

			LantavoTracer.TraceDebug( "StiResult: 0x{0:x8} [Valid={1}, USBControllerFirmware={2}, ScannerControlSoftware={3}, FPGA={4}] (LockStiResult: 0x{5:x8})", stiResult, result.Valid, result.USBControllerFirmware, result.ScannerControlSoftware, result.FPGA, lockStiResult );

			return ( stiResult, result );
		}

		/// <summary>
		/// Sends ReadScannerDataCommand with second argument 0x06 and decodes SensorKeyData.
		/// Several returned bytes pack multiple bits, as their names list. This method does not
		/// split them; it traces them as two hex digits.
		/// </summary>
		public (int StiResult, (bool Valid, byte KB_KS, byte DssL_DssR_DES_DS3_DS2_DS1, byte RPS2_RPS1_Rsvd_HPS2_HPS1, byte ILB_ILU, uint RollerPressureSensor1L, uint RollerPressureSensor1R, uint RollerPressureSensor2L, uint RollerPressureSensor2R)) ReadScannerData_SensorKeyData()
		{
			int stiResult;
			int lockStiResult;
			(bool Valid, byte KB_KS, byte DssL_DssR_DES_DS3_DS2_DS1, byte RPS2_RPS1_Rsvd_HPS2_HPS1, byte ILB_ILU, uint RollerPressureSensor1L, uint RollerPressureSensor1R, uint RollerPressureSensor2L, uint RollerPressureSensor2R) result;

			lock ( this._synchronizingObject )
			{
				var dataLen = Marshal.SizeOf( typeof( SensorKeyData ) );
				var dataPtr = Marshal.AllocHGlobal( dataLen );

				// The third argument is 0x00, unlike the environment-data reads, which pass a
				// qualifier there.
				var command = new ReadScannerDataCommand( 0xe0, 0x06, 0x00, (byte)dataLen );
				int cmdLen = Marshal.SizeOf( command );
				var cmdPtr = Marshal.AllocHGlobal( cmdLen );
				Marshal.StructureToPtr( command, cmdPtr, true );

				lockStiResult = this._stiDevice.LockDevice( this._timeOut );
				if ( lockStiResult == 0 )
				{
					stiResult = this._stiDevice.Escape( 4098, cmdPtr, cmdLen, dataPtr, dataLen, out var actualDataSize );
					lockStiResult = this._stiDevice.UnLockDevice();

					if ( actualDataSize == dataLen )
					{
						result = ( (SensorKeyData)Marshal.PtrToStructure( dataPtr, typeof( SensorKeyData ) ) ).Result;
					}
					else
					{
						LantavoTracer.TraceWarning( "ActualDataSize is invalid! Should be {0} but is {1}", dataLen, actualDataSize );

						result = SensorKeyData.ResultEmpty();
					}
				}
				else
				{
					stiResult = lockStiResult;

					result = SensorKeyData.ResultEmpty();
				}

				Marshal.FreeHGlobal( cmdPtr );
				Marshal.FreeHGlobal( dataPtr );
			}

			LantavoTracer.TraceDebug( "StiResult: 0x{0:x8} [Valid={1}, KB_KS=0x{2:x2}, DssL_DssR_DES_DS3_DS2_DS1=0x{3:x2}, RPS2_RPS1_Rsvd_HPS2_HPS1=0x{4:x2}, ILB_ILU=0x{5:x2}, RollerPressureSensor1L={6}, RollerPressureSensor1R={7}, RollerPressureSensor2L={8}, RollerPressureSensor2R={9}] (LockStiResult: 0x{10:x8})", stiResult, result.Valid, result.KB_KS, result.DssL_DssR_DES_DS3_DS2_DS1, result.RPS2_RPS1_Rsvd_HPS2_HPS1, result.ILB_ILU, result.RollerPressureSensor1L, result.RollerPressureSensor1R, result.RollerPressureSensor2L, result.RollerPressureSensor2R, lockStiResult );

			return ( stiResult, result );
		}

		/// <summary>
		/// Sends ReadScannerDataCommand with second argument 0x09 and decodes SensorKeyData1 into
		/// three packed status bytes, ten ushort minimum and maximum values and one temperature
		/// value.
		/// </summary>
		public (int StiResult, (bool Valid, byte Rsvd_SWSTOP_COPEN_PSSZ5_PSSZ4_PSSZ3_PSSZ2_PSSZ1, byte Rsvd_PSFDF_Rsvd_SwOn, byte PSFDR_SWEJECT_SWSTART_Rsvd, ushort Cis1DataMin, ushort Cis1DataMax, ushort Cis2DataMin, ushort Cis2DataMax, ushort Cis3DataMin, ushort Cis3DataMax, ushort Cis4DataMin, ushort Cis4DataMax, ushort Cis5DataMin, ushort Cis5DataMax, ushort TemperatureData)) ReadScannerData_SensorKeyData1()
		{
			int stiResult;
			int lockStiResult;
			(bool Valid, byte Rsvd_SWSTOP_COPEN_PSSZ5_PSSZ4_PSSZ3_PSSZ2_PSSZ1, byte Rsvd_PSFDF_Rsvd_SwOn, byte PSFDR_SWEJECT_SWSTART_Rsvd, ushort Cis1DataMin, ushort Cis1DataMax, ushort Cis2DataMin, ushort Cis2DataMax, ushort Cis3DataMin, ushort Cis3DataMax, ushort Cis4DataMin, ushort Cis4DataMax, ushort Cis5DataMin, ushort Cis5DataMax, ushort TemperatureData) result;

			lock ( this._synchronizingObject )
			{
				var dataLen = Marshal.SizeOf( typeof( SensorKeyData1 ) );
				var dataPtr = Marshal.AllocHGlobal( dataLen );

				var command = new ReadScannerDataCommand( 0xe0, 0x09, 0x00, (byte)dataLen );
				int cmdLen = Marshal.SizeOf( command );
				var cmdPtr = Marshal.AllocHGlobal( cmdLen );
				Marshal.StructureToPtr( command, cmdPtr, true );

				lockStiResult = this._stiDevice.LockDevice( this._timeOut );
				if ( lockStiResult == 0 )
				{
					stiResult = this._stiDevice.Escape( 4098, cmdPtr, cmdLen, dataPtr, dataLen, out var actualDataSize );
					lockStiResult = this._stiDevice.UnLockDevice();

					if ( actualDataSize == dataLen )
					{
						result = ( (SensorKeyData1)Marshal.PtrToStructure( dataPtr, typeof( SensorKeyData1 ) ) ).Result;
					}
					else
					{
						LantavoTracer.TraceWarning( "ActualDataSize is invalid! Should be {0} but is {1}", dataLen, actualDataSize );

						result = SensorKeyData1.ResultEmpty();
					}
				}
				else
				{
					stiResult = lockStiResult;

					result = SensorKeyData1.ResultEmpty();
				}

				Marshal.FreeHGlobal( cmdPtr );
				Marshal.FreeHGlobal( dataPtr );
			}

			LantavoTracer.TraceDebug( "StiResult: 0x{0:x8} [Valid={1}, Rsvd_SWSTOP_COPEN_PSSZ5_PSSZ4_PSSZ3_PSSZ2_PSSZ1=0x{2:x2}, Rsvd_PSFDF_Rsvd_SwOn=0x{3:x2}, PSFDR_SWEJECT_SWSTART_Rsvd=0x{4:x2}, Cis1DataMin={5}, Cis1DataMax={6}, Cis2DataMin={7}, Cis2DataMax={8}, Cis3DataMin={9}, Cis3DataMax={10}, Cis4DataMin={11}, Cis4DataMax={12}, Cis5DataMin={13}, Cis5DataMan={14}, TemperatureData={15}] (LockStiResult: 0x{16:x8})", stiResult, result.Valid, result.Rsvd_SWSTOP_COPEN_PSSZ5_PSSZ4_PSSZ3_PSSZ2_PSSZ1, result.Rsvd_PSFDF_Rsvd_SwOn, result.PSFDR_SWEJECT_SWSTART_Rsvd, result.Cis1DataMin, result.Cis1DataMax, result.Cis2DataMin, result.Cis2DataMax, result.Cis3DataMin, result.Cis3DataMax, result.Cis4DataMin, result.Cis4DataMax, result.Cis5DataMin, result.Cis5DataMax, result.TemperatureData, lockStiResult );

			return ( stiResult, result );
		}

		/// <summary>
		/// Sends ReadScannerDataCommand with second argument 0x07. ValidReturned is a field of the
		/// decoded reply and is separate from the Valid flag, so both appear in the tuple.
		/// </summary>
		public (int StiResult, (bool Valid, bool ValidReturned, byte DocumentWidth)) ReadScannerData_DocumentWidthDetection()
		{
			int stiResult;
			int lockStiResult;
			(bool Valid, bool ValidReturned, byte DocumentWidth) result;

			lock ( this._synchronizingObject )
			{
				var dataLen = Marshal.SizeOf( typeof( DocumentWidthDetection ) );
				var dataPtr = Marshal.AllocHGlobal( dataLen );

				var command = new ReadScannerDataCommand( 0xe0, 0x07, 0x00, (byte)dataLen );
				int cmdLen = Marshal.SizeOf( command );
				var cmdPtr = Marshal.AllocHGlobal( cmdLen );
				Marshal.StructureToPtr( command, cmdPtr, true );

				lockStiResult = this._stiDevice.LockDevice( this._timeOut );
				if ( lockStiResult == 0 )
				{
					stiResult = this._stiDevice.Escape( 4098, cmdPtr, cmdLen, dataPtr, dataLen, out var actualDataSize );
					lockStiResult = this._stiDevice.UnLockDevice();

					if ( actualDataSize == dataLen )
					{
						result = ( (DocumentWidthDetection)Marshal.PtrToStructure( dataPtr, typeof( DocumentWidthDetection ) ) ).Result;
					}
					else
					{
						LantavoTracer.TraceWarning( "ActualDataSize is invalid! Should be {0} but is {1}", dataLen, actualDataSize );

						result = DocumentWidthDetection.ResultEmpty();
					}
				}
				else
				{
					stiResult = lockStiResult;

					result = DocumentWidthDetection.ResultEmpty();
				}

				Marshal.FreeHGlobal( cmdPtr );
				Marshal.FreeHGlobal( dataPtr );
			}

			LantavoTracer.TraceDebug( "StiResult: 0x{0:x8} [Valid={1}, ValidReturned={2}, DocumentWidth={3}] (LockStiResult: 0x{4:x8})", stiResult, result.Valid, result.ValidReturned, result.DocumentWidth, lockStiResult );

			return ( stiResult, result );
		}

		/// <summary>
		/// Sends ReadScannerDataCommand with second argument 0x08. WriteScannerData_DocumentFormat
		/// writes with code 225 and the same second argument 8.
		/// </summary>
		public (int StiResult, (bool Valid, byte OriginalFormat)) ReadScannerData_DocumentFormat()
		{
			int stiResult;
			int lockStiResult;
			(bool Valid, byte OriginalFormat) result;

			lock ( this._synchronizingObject )
			{
				var dataLen = Marshal.SizeOf( typeof( DocumentFormatRead ) );
				var dataPtr = Marshal.AllocHGlobal( dataLen );

				var command = new ReadScannerDataCommand( 0xe0, 0x08, 0x00, (byte)dataLen );
				int cmdLen = Marshal.SizeOf( command );
				var cmdPtr = Marshal.AllocHGlobal( cmdLen );
				Marshal.StructureToPtr( command, cmdPtr, true );

				lockStiResult = this._stiDevice.LockDevice( this._timeOut );
				if ( lockStiResult == 0 )
				{
					stiResult = this._stiDevice.Escape( 4098, cmdPtr, cmdLen, dataPtr, dataLen, out var actualDataSize );
					lockStiResult = this._stiDevice.UnLockDevice();

					if ( actualDataSize == dataLen )
					{
						result = ( (DocumentFormatRead)Marshal.PtrToStructure( dataPtr, typeof( DocumentFormatRead ) ) ).Result;
					}
					else
					{
						LantavoTracer.TraceWarning( "ActualDataSize is invalid! Should be {0} but is {1}", dataLen, actualDataSize );

						result = DocumentFormatRead.ResultEmpty();
					}
				}
				else
				{
					stiResult = lockStiResult;

					result = DocumentFormatRead.ResultEmpty();
				}

				Marshal.FreeHGlobal( cmdPtr );
				Marshal.FreeHGlobal( dataPtr );
			}

			LantavoTracer.TraceDebug( "StiResult: 0x{0:x8} [Valid={1}, OriginalFormat={2}] (LockStiResult: 0x{3:x8})", stiResult, result.Valid, result.OriginalFormat, lockStiResult );

			return ( stiResult, result );
		}

		/// <summary>
		/// Builds one table with LantavoGammaHelper.CreateGammaTable and sends that same array for
		/// all three channels of the K121 layout.
		/// </summary>
		public int WriteScannerData_GammaCorrectionK121Data( LantavoGammaType method, double gamma, double slope )
		{
			LantavoTracer.TraceDebug( "Method/Value/Slope: {0}/{1}/{2}", method, gamma, slope );

			var gammaTable = LantavoGammaHelper.CreateGammaTable( method, gamma, slope );

			// The whole table is joined into the debug trace, one comma-separated entry per value.
			LantavoTracer.TraceDebug( "GammaCorrectionData: {0}", string.Join( ",", gammaTable ) );

			return this.WriteScannerData_GammaCorrectionK121Data( gammaTable, gammaTable, gammaTable );
		}

		/// <summary>
		/// Same as the K121 variant, but the one table fills all four arrays of the K129 layout.
		/// </summary>
		public int WriteScannerData_GammaCorrectionK129Data( LantavoGammaType method, double gamma, double slope )
		{
			LantavoTracer.TraceDebug( "Method/Value/Slope: {0}/{1}/{2}", method, gamma, slope );

			var gammaTable = LantavoGammaHelper.CreateGammaTable( method, gamma, slope );

			LantavoTracer.TraceDebug( "GammaCorrectionData: {0}", string.Join( ",", gammaTable ) );

			return this.WriteScannerData_GammaCorrectionK129Data( gammaTable, gammaTable, gammaTable, gammaTable );
		}

		public int WriteScannerData_GammaCorrectionK121Data( byte[] redGammaCorrectionData, byte[] greenGammaCorrectionData, byte[] blueGammaCorrectionData )
		{
			// First and Last run before anything else. A null array therefore throws
			// ArgumentNullException and an empty one throws InvalidOperationException, both before
			// the device is touched.
			LantavoTracer.TraceInfo( "RedGammaCorrectionData: {0}..{1}, GreenGammaCorrectionData: {2}..{3}, BlueGammaCorrectionData: {4}..{5}", redGammaCorrectionData.First(), redGammaCorrectionData.Last(), greenGammaCorrectionData.First(), greenGammaCorrectionData.Last(), blueGammaCorrectionData.First(), blueGammaCorrectionData.Last() );
			LantavoTracer.TraceDebug( "InterfaceVersion {0}", this._interfaceVersion );

			int stiResult;
			int lockStiResult;

			lock ( this._synchronizingObject )
			{
				// The three arrays go to the GammaCorrectionK121Data constructor. Their required
				// lengths are set by that type and are not checked in this method.
				var data = new GammaCorrectionK121Data( redGammaCorrectionData, greenGammaCorrectionData, blueGammaCorrectionData );

				LantavoTracer.TraceDebug( "GammaCorrectionK121Data: {0}", data );

				var dataLen = Marshal.SizeOf( typeof( GammaCorrectionK121Data ) );
				var dataPtr = Marshal.AllocHGlobal( dataLen );
				Marshal.StructureToPtr( data, dataPtr, true );

				// 225 is 0xe1, the value the K129 method writes in hex. Both gamma writes send
				// identical command arguments (0xe1, 5, 0) and differ only in payload layout and
				// length.
				var command = new WriteScannerDataCommand( 225, 5, 0, dataLen );
				int cmdLen = Marshal.SizeOf( command );
				var cmdPtr = Marshal.AllocHGlobal( cmdLen );
				Marshal.StructureToPtr( command, cmdPtr, true );

				lockStiResult = this._stiDevice.LockDevice( this._timeOut );
				if ( lockStiResult == 0 )
				{
					int actualDataSize;

					if ( this._interfaceVersion == 2 )
					{
						// For version 2, the payload is appended to the command behind two zero
						// bytes and sent as one buffer with code 8193.
						var (cmdLen2, cmdPtr2) = ConcatCommandWithData( dataLen, dataPtr, cmdLen, cmdPtr );
						stiResult = this._stiDevice.Escape( 8193, cmdPtr2, cmdLen2, IntPtr.Zero, 0, out actualDataSize );
						Marshal.FreeHGlobal( cmdPtr2 );
					}
					else
					{
						stiResult = this._stiDevice.Escape( 4097, cmdPtr, cmdLen, dataPtr, dataLen, out actualDataSize );
					}

					lockStiResult = this._stiDevice.UnLockDevice();

					// Any nonzero reply size from a write is only traced. The caller receives the
					// status alone.
					if ( actualDataSize != 0 )
					{
						LantavoTracer.TraceWarning( "ActualDataSize is invalid! Should be 0 but is {0}", actualDataSize );
					}
				}
				else
				{
					stiResult = lockStiResult;
				}

				Marshal.FreeHGlobal( cmdPtr );
				Marshal.FreeHGlobal( dataPtr );
			}

			LantavoTracer.TraceDebug( "StiResult: 0x{0:x8} (LockStiResult: 0x{1:x8})", stiResult, lockStiResult );

			return stiResult;
		}

		public int WriteScannerData_GammaCorrectionK129Data( byte[] redGammaCorrectionData, byte[] greenGammaCorrectionData, byte[] blueGammaCorrectionData, byte[] blackGammaCorrectionData )
		{
			// The same First and Last evaluation as the K121 method, over four arrays, so null or
			// empty input throws before any allocation.
			LantavoTracer.TraceInfo( "RedGammaCorrectionData: {0}..{1}, GreenGammaCorrectionData: {2}..{3}, BlueGammaCorrectionData: {4}..{5}, BlackGammaCorrectionData: {6}..{7}", redGammaCorrectionData.First(), redGammaCorrectionData.Last(), greenGammaCorrectionData.First(), greenGammaCorrectionData.Last(), blueGammaCorrectionData.First(), blueGammaCorrectionData.Last(), blackGammaCorrectionData.First(), blackGammaCorrectionData.Last() );
			LantavoTracer.TraceDebug( "InterfaceVersion {0}", this._interfaceVersion );

			int stiResult;
			int lockStiResult;

			lock ( this._synchronizingObject )
			{
				// The black channel is the only difference from the K121 payload. Its length rules
				// belong to GammaCorrectionK129Data.
				var data = new GammaCorrectionK129Data( redGammaCorrectionData, greenGammaCorrectionData, blueGammaCorrectionData, blackGammaCorrectionData );

				LantavoTracer.TraceDebug( "GammaCorrectionK129Data: {0}", data );

				var dataLen = Marshal.SizeOf( typeof( GammaCorrectionK129Data ) );
				var dataPtr = Marshal.AllocHGlobal( dataLen );
				Marshal.StructureToPtr( data, dataPtr, true );

				var command = new WriteScannerDataCommand( 0xe1, 0x05, 0x00, dataLen );
				int cmdLen = Marshal.SizeOf( command );
				var cmdPtr = Marshal.AllocHGlobal( cmdLen );
				Marshal.StructureToPtr( command, cmdPtr, true );

				lockStiResult = this._stiDevice.LockDevice( this._timeOut );
				if ( lockStiResult == 0 )
				{
					int actualDataSize;

					if ( this._interfaceVersion == 2 )
					{
						// The same version split as the other writes: merged buffer for version 2,
						// separate payload buffer for version 1.
						var (cmdLen2, cmdPtr2) = ConcatCommandWithData( dataLen, dataPtr, cmdLen, cmdPtr );
						stiResult = this._stiDevice.Escape( 8193, cmdPtr2, cmdLen2, IntPtr.Zero, 0, out actualDataSize );
						Marshal.FreeHGlobal( cmdPtr2 );
					}
					else
					{
						stiResult = this._stiDevice.Escape( 4097, cmdPtr, cmdLen, dataPtr, dataLen, out actualDataSize );
					}

					lockStiResult = this._stiDevice.UnLockDevice();

					if ( actualDataSize != 0 )
					{
						LantavoTracer.TraceWarning( "ActualDataSize is invalid! Should be 0 but is {0}", actualDataSize );
					}
				}
				else
				{
					stiResult = lockStiResult;
				}

				Marshal.FreeHGlobal( cmdPtr );
				Marshal.FreeHGlobal( dataPtr );
			}

			LantavoTracer.TraceDebug( "StiResult: 0x{0:x8} (LockStiResult: 0x{1:x8})", stiResult, lockStiResult );

			return stiResult;
		}

		/// <summary>
		/// The caller's qualifier goes into the command. The payload is an OperationModeData
		/// constructed without arguments, so the qualifier is the only part that changes between
		/// calls.
		/// </summary>
		public int WriteScannerData_OperationModeData( ushort dataTypeQualifier )
		{
			LantavoTracer.TraceInfo( "DataTypeQualifier={0}", dataTypeQualifier );

			int stiResult;
			int lockStiResult;

			lock ( this._synchronizingObject )
			{
				var data = new OperationModeData();
				var dataLen = Marshal.SizeOf( typeof( OperationModeData ) );
				var dataPtr = Marshal.AllocHGlobal( dataLen );
				Marshal.StructureToPtr( data, dataPtr, true );

				// Write code 225 with second argument 6. The payload length comes from the
				// marshalled OperationModeData size.
				var command = new WriteScannerDataCommand( 225, 6, dataTypeQualifier, dataLen );
				int cmdLen = Marshal.SizeOf( command );
				var cmdPtr = Marshal.AllocHGlobal( cmdLen );
				Marshal.StructureToPtr( command, cmdPtr, true );

				lockStiResult = this._stiDevice.LockDevice( this._timeOut );
				if ( lockStiResult == 0 )
				{
					int actualDataSize;

					if ( this._interfaceVersion == 2 )
					{
						// Merged for version 2 exactly as in SetWindow.
						var (cmdLen2, cmdPtr2) = ConcatCommandWithData( dataLen, dataPtr, cmdLen, cmdPtr );
						stiResult = this._stiDevice.Escape( 8193, cmdPtr2, cmdLen2, IntPtr.Zero, 0, out actualDataSize );
						Marshal.FreeHGlobal( cmdPtr2 );
					}
					else
					{
						stiResult = this._stiDevice.Escape( 4097, cmdPtr, cmdLen, dataPtr, dataLen, out actualDataSize );
					}

					lockStiResult = this._stiDevice.UnLockDevice();

					if ( actualDataSize != 0 )
					{
						LantavoTracer.TraceWarning( "ActualDataSize is invalid! Should be 0 but is {0}", actualDataSize );
					}
				}
				else
				{
					stiResult = lockStiResult;
				}

				Marshal.FreeHGlobal( cmdPtr );
				Marshal.FreeHGlobal( dataPtr );
			}

			LantavoTracer.TraceDebug( "StiResult: 0x{0:x8} (LockStiResult: 0x{1:x8})", stiResult, lockStiResult );

			return stiResult;
		}

		/// <summary>
		/// Builds a DocumentFormatWrite from originalFormat and the flag, and sends it with write
		/// code 225 and second argument 8.
		/// </summary>
		public int WriteScannerData_DocumentFormat( byte originalFormat, bool automaticWidthDetectionOff )
		{
			LantavoTracer.TraceInfo( "OriginalFormat={0}, AutomaticWidthDetectionOff={1}", originalFormat, automaticWidthDetectionOff );

			int stiResult;
			int lockStiResult;

			lock ( this._synchronizingObject )
			{
				// Both values go straight into the payload without validation, so any byte is
				// accepted as originalFormat.
				var data = new DocumentFormatWrite( originalFormat, automaticWidthDetectionOff );
				var dataLen = Marshal.SizeOf( typeof( DocumentFormatWrite ) );
				var dataPtr = Marshal.AllocHGlobal( dataLen );
				Marshal.StructureToPtr( data, dataPtr, true );

				var command = new WriteScannerDataCommand( 225, 8, 0, dataLen );
				int cmdLen = Marshal.SizeOf( command );
				var cmdPtr = Marshal.AllocHGlobal( cmdLen );
				Marshal.StructureToPtr( command, cmdPtr, true );

				lockStiResult = this._stiDevice.LockDevice( this._timeOut );
				if ( lockStiResult == 0 )
				{
					int actualDataSize;

					if ( this._interfaceVersion == 2 )
					{
						// Version 2 merges the payload into the command; version 1 passes it as
						// the second buffer.
						var (cmdLen2, cmdPtr2) = ConcatCommandWithData( dataLen, dataPtr, cmdLen, cmdPtr );
						stiResult = this._stiDevice.Escape( 8193, cmdPtr2, cmdLen2, IntPtr.Zero, 0, out actualDataSize );
						Marshal.FreeHGlobal( cmdPtr2 );
					}
					else
					{
						stiResult = this._stiDevice.Escape( 4097, cmdPtr, cmdLen, dataPtr, dataLen, out actualDataSize );
					}

					lockStiResult = this._stiDevice.UnLockDevice();

					if ( actualDataSize != 0 )
					{
						LantavoTracer.TraceWarning( "ActualDataSize is invalid! Should be 0 but is {0}", actualDataSize );
					}
				}
				else
				{
					stiResult = lockStiResult;
				}

				Marshal.FreeHGlobal( cmdPtr );
				Marshal.FreeHGlobal( dataPtr );
			}

			LantavoTracer.TraceDebug( "StiResult: 0x{0:x8} (LockStiResult: 0x{1:x8})", stiResult, lockStiResult );

			return stiResult;
		}

		/// <summary>
		/// Reads a fixed ScanModeData reply using GetScanModeCommand with code 0xc2, and returns a
		/// single ScanMode byte alongside Valid.
		/// </summary>
		public (int StiResult, (bool Valid, byte ScanMode)) GetScanMode()
		{
			int stiResult;
			int lockStiResult;
			(bool Valid, byte ScanMode) result;

			lock ( this._synchronizingObject )
			{
				var dataLen = Marshal.SizeOf( typeof( ScanModeData ) );
				var dataPtr = Marshal.AllocHGlobal( dataLen );

				// The length is cast to byte, so ScanModeData has to stay below 256 bytes, as with
				// the other byte-length requests.
				var command = new GetScanModeCommand( 0xc2, (byte)dataLen );
				int cmdLen = Marshal.SizeOf( command );
				var cmdPtr = Marshal.AllocHGlobal( cmdLen );
				Marshal.StructureToPtr( command, cmdPtr, true );

				lockStiResult = this._stiDevice.LockDevice( this._timeOut );
				if ( lockStiResult == 0 )
				{
					stiResult = this._stiDevice.Escape( 4098, cmdPtr, cmdLen, dataPtr, dataLen, out var actualDataSize );
					lockStiResult = this._stiDevice.UnLockDevice();

					// The exact-length rule applies here as well. A short reply is discarded and
					// ScanModeData.ResultEmpty is returned.
					if ( actualDataSize == dataLen )
					{
						result = ( (ScanModeData)Marshal.PtrToStructure( dataPtr, typeof( ScanModeData ) ) ).Result;
					}
					else
					{
						LantavoTracer.TraceWarning( "ActualDataSize is invalid! Should be {0} but is {1}", dataLen, actualDataSize );

						result = ScanModeData.ResultEmpty();
					}
				}
				else
				{
					stiResult = lockStiResult;

					result = ScanModeData.ResultEmpty();
				}

				Marshal.FreeHGlobal( cmdPtr );
				Marshal.FreeHGlobal( dataPtr );
			}

			LantavoTracer.TraceDebug( "StiResult: 0x{0:x8} [Valid={1}, ScanMode={2}] (LockStiResult: 0x{3:x8})", stiResult, result.Valid, result.ScanMode, lockStiResult );

			return ( stiResult, result );
		}

		#endregion

		#region private methods

		/// <summary>
		/// Builds a new unmanaged buffer holding the command bytes, two zero bytes, then the
		/// payload. For example, a 10-byte command and an 8-byte payload give a 20-byte buffer with
		/// the payload starting at offset 12. The caller owns the returned pointer and must release
		/// it with Marshal.FreeHGlobal; the two input buffers are only read.
		/// </summary>
		private static (int CmdLen2, IntPtr CmdPtr2) ConcatCommandWithData( int dataSize, IntPtr dataPtr, int commandSize, IntPtr commandPtr )
		{
			int cmdLen2 = commandSize + 2 + dataSize;
			// A new byte array is zero-filled, which is what makes the two gap bytes between
			// command and payload zero.
			var cmd2 = new byte[cmdLen2];
			var cmdPtr2 = Marshal.AllocHGlobal( cmdLen2 );

			Marshal.Copy( commandPtr, cmd2, 0, commandSize );
			// The payload is written at offset commandSize + 2, leaving indexes commandSize and
			// commandSize + 1 untouched.
			Marshal.Copy( dataPtr, cmd2, commandSize + 2, dataSize );
			// The managed array is only a staging copy. The device sees cmdPtr2, which is filled
			// here in a single copy of cmdLen2 bytes.
			Marshal.Copy( cmd2, 0, cmdPtr2, cmdLen2 );

			return ( cmdLen2, cmdPtr2 );
		}


		#endregion
	}
}
