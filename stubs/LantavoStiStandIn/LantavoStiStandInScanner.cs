// Stand-in for the Windows Still Image (STI) device of a Dorrelor K121 or K129 scanner: it answers
// the command blocks that LantavoDorrelorStiScannerLowLevel sends through IStiDevice.Escape as the
// scanner would, with the page read from a TIFF file (BitMiracle LibTiff.NET).
using System;
using System.Buffers.Binary;
using System.Text;
using System.Runtime.InteropServices;
using BitMiracle.LibTiff.Classic;
using De.Lantavo.RenteLor;

namespace Lantavo.Stubs.Sti
{
    /// <summary>
    /// A simulated K121/K129 sheet scanner. The page from the image file lies centred in the 36 inch
    /// wide feed after construction, and leaves it on OBJECT POSITION unload.
    /// Failed commands answer 0x00040202 and leave sense data for REQUEST SENSE.
    /// </summary>
    public class LantavoStiStandInScanner : IStiDevice
    {
        public const int ESCAPE_READ = 0x1002;
        public const int ESCAPE_WRITE = 0x2001;
        public const int ESCAPE_WRITE_VERSION_1 = 0x1001;
        public const int CHECK_CONDITION = 0x00040202;
        public const int IN_USE = unchecked((int)0x80040208);

        private const uint SCANNER_UNITS_PER_INCH = 1200;
        private const uint FEED_WIDTH = 36 * SCANNER_UNITS_PER_INCH;
        private const int WINDOW_DESCRIPTOR = 8;

        private readonly object _sync = new object();
        private readonly bool _isK129;
        private readonly string _vendor;
        private readonly string _product;
        private readonly string _revision;

        private readonly int[] _raster;
        private readonly int _imageWidth;
        private readonly int _imageHeight;
        private readonly double _dpiX;
        private readonly double _dpiY;

        private bool _locked;
        private bool _documentLoaded;
        private byte[] _sense = new byte[18];
        private byte[] _window;
        private byte _scanMode;
        private byte _originalFormat;
        private byte _documentFormatFlags;
        private byte[] _gamma;
        private byte[] _imageData;
        private int _imageDataOffset;
        private uint _linePixels;
        private uint _bytesPerLine;

        /// <param name="model">"K121" or "K129".</param>
        public LantavoStiStandInScanner(string model, string vendor, string product, string revision, string imageFileName)
        {
            _isK129 = model == "K129";
            _vendor = vendor;
            _product = product;
            _revision = revision;

            using (var tiff = Tiff.Open(imageFileName, "r") ?? throw new ArgumentException("Cannot open " + imageFileName, nameof(imageFileName)))
            {
                _imageWidth = tiff.GetField(TiffTag.IMAGEWIDTH)[0].ToInt();
                _imageHeight = tiff.GetField(TiffTag.IMAGELENGTH)[0].ToInt();
                _dpiX = tiff.GetField(TiffTag.XRESOLUTION)?[0].ToDouble() ?? 200.0;
                _dpiY = tiff.GetField(TiffTag.YRESOLUTION)?[0].ToDouble() ?? _dpiX;
                _raster = new int[_imageWidth * _imageHeight];
                tiff.ReadRGBAImageOriented(_imageWidth, _imageHeight, _raster, Orientation.TOPLEFT);
            }

            _documentLoaded = true;
        }

        /// <summary>
        /// Code of the last operation mode written (WRITE SCANNER DATA type 6).
        /// </summary>
        public ushort? LastOperationMode { get; private set; }

        /// <summary>
        /// The next this many commands (REQUEST SENSE aside) are answered "scanner is busy".
        /// </summary>
        public int BusyAnswers { get; set; }

        public uint DocumentWidth => (uint)(_imageWidth * SCANNER_UNITS_PER_INCH / _dpiX);

        public uint DocumentLength => (uint)(_imageHeight * SCANNER_UNITS_PER_INCH / _dpiY);

        public uint DocumentLeftX => (FEED_WIDTH - DocumentWidth) / 2;

        #region IStiDevice

        /// <summary>
        /// The timeOut argument is ignored: a second lock answers IN_USE at once.
        /// IStiDevice.LockDevice on Windows instead waits up to that many milliseconds for the
        /// device to become free.
        /// </summary>
        public int LockDevice(int timeOut)
        {
            lock (_sync)
            {
                if (_locked)
                {
                    return IN_USE;
                }
                _locked = true;
                return 0;
            }
        }

        public int UnLockDevice()
        {
            lock (_sync)
            {
                _locked = false;
                return 0;
            }
        }

        /// <summary>
        /// Unlike IStiDevice.Escape on Windows, which hands the raw control code on to the device's
        /// still-image driver, this stub reads the command block itself and answers it from its own
        /// page and state.
        /// </summary>
        public int Escape(int escapeFunction, IntPtr inData, int inDataSize, IntPtr outData, int outDataSize, out int actualData)
        {
            lock (_sync)
            {
                actualData = 0;
                var input = new byte[inDataSize];
                Marshal.Copy(inData, input, 0, inDataSize);
                var operationCode = input[0];

                if (operationCode != 0x03 && BusyAnswers > 0)
                {
                    BusyAnswers--;
                    return CheckCondition(0x02, 0x04, 0x01);
                }

                if (escapeFunction == ESCAPE_READ)
                {
                    var status = Read(input, out var reply);
                    actualData = Math.Min(reply.Length, outDataSize);
                    Marshal.Copy(reply, 0, outData, actualData);
                    return status;
                }

                byte[] payload;
                if (escapeFunction == ESCAPE_WRITE)
                {
                    // Command block, two zero bytes, payload.
                    var commandLength = CommandLength(operationCode);
                    payload = inDataSize > commandLength ? input[(commandLength + 2)..] : Array.Empty<byte>();
                }
                else if (escapeFunction == ESCAPE_WRITE_VERSION_1)
                {
                    payload = new byte[outDataSize];
                    if (outDataSize > 0)
                    {
                        Marshal.Copy(outData, payload, 0, outDataSize);
                    }
                }
                else
                {
                    return CheckCondition(0x05, 0x20, 0x00);
                }
                return Write(input, payload);
            }
        }

        #endregion

        private static int CommandLength(byte operationCode)
        {
            // Groups 0 and 6 (0xC0..0xDF here) have 6-byte command blocks, the others 10 bytes.
            return operationCode < 0x20 || (operationCode >= 0xC0 && operationCode < 0xE0) ? 6 : 10;
        }

        private static int TransferLength(byte[] command)
        {
            return (command[6] << 16) | (command[7] << 8) | command[8];
        }

        private int Read(byte[] command, out byte[] reply)
        {
            reply = Array.Empty<byte>();
            switch (command[0])
            {
                case 0x03: // REQUEST SENSE
                    reply = _sense;
                    _sense = new byte[18];
                    return 0;
                case 0x12: // INQUIRY, as the STI driver hands it on: size, then three UTF-16 fields of 64 characters
                    reply = new byte[4 + 3 * 128];
                    BinaryPrimitives.WriteUInt32LittleEndian(reply, (uint)reply.Length);
                    Encoding.Unicode.GetBytes(_vendor, 0, _vendor.Length, reply, 4);
                    Encoding.Unicode.GetBytes(_product, 0, _product.Length, reply, 4 + 128);
                    Encoding.Unicode.GetBytes(_revision, 0, _revision.Length, reply, 4 + 256);
                    // no more than the allocation length in bytes 3 and 4
                    reply = reply[..Math.Min(reply.Length, command[3] << 8 | command[4])];
                    return 0;
                case 0x25: // GET WINDOW
                    reply = _window ?? new byte[WINDOW_DESCRIPTOR];
                    return 0;
                case 0x28: // READ
                    switch (command[2])
                    {
                        case 0x00:
                            return ReadImageData(TransferLength(command), out reply);
                        case 0x80:
                            reply = new byte[16];
                            var lines = _bytesPerLine == 0 ? 0 : (uint)(_imageData.Length / _bytesPerLine);
                            BinaryPrimitives.WriteUInt32BigEndian(reply.AsSpan(0), _linePixels);
                            BinaryPrimitives.WriteUInt32BigEndian(reply.AsSpan(4), lines);
                            BinaryPrimitives.WriteUInt32BigEndian(reply.AsSpan(8), _linePixels);
                            BinaryPrimitives.WriteUInt32BigEndian(reply.AsSpan(12), _bytesPerLine == 0 ? 0 : (uint)(_imageDataOffset / _bytesPerLine));
                            return 0;
                        case 0x81:
                            reply = new byte[16];
                            var scanning = _imageData != null && _imageDataOffset < _imageData.Length;
                            reply[0] = (byte)((_documentLoaded ? 0x80 : 0) | (scanning ? 0x60 : 0));
                            if (_documentLoaded)
                            {
                                BinaryPrimitives.WriteUInt32BigEndian(reply.AsSpan(4), DocumentLength);
                                BinaryPrimitives.WriteUInt32BigEndian(reply.AsSpan(8), DocumentLeftX);
                                BinaryPrimitives.WriteUInt32BigEndian(reply.AsSpan(12), DocumentWidth);
                            }
                            return 0;
                        case 0x93:
                            reply = new byte[8];
                            BinaryPrimitives.WriteUInt32BigEndian(reply, 64u * 1024 * 1024);
                            reply[6] = _originalFormat;
                            return 0;
                    }
                    break;
                case 0xC2: // GET SCAN MODE
                    reply = new byte[] { _scanMode, 0, 0, 0 };
                    return 0;
                case 0xE0: // READ SCANNER DATA
                    switch (command[2])
                    {
                        case 0x00:
                            reply = new byte[4];
                            BinaryPrimitives.WriteUInt32BigEndian(reply, ((command[4] << 8) | command[5]) == 11 ? 48u : 0u);
                            return 0;
                        case 0x01:
                            // Firmware / CPU / shading (K121), USB controller / control software / FPGA (K129)
                            reply = new byte[48];
                            for (var i = 0; i < 3; i++)
                            {
                                Encoding.ASCII.GetBytes(_revision, 0, Math.Min(_revision.Length, 15), reply, 16 * i);
                            }
                            return 0;
                        case 0x06:
                            reply = new byte[20];
                            reply[1] = (byte)(_documentLoaded ? 0x01 : 0);
                            return 0;
                        case 0x07:
                            var detected = _documentLoaded && (_documentFormatFlags & 0x01) == 0;
                            reply = new byte[] { (byte)(detected ? 0x80 : 0), (byte)(detected ? Math.Round(DocumentWidth / (double)SCANNER_UNITS_PER_INCH) : 0), 0, 0 };
                            return 0;
                        case 0x08:
                            reply = new byte[] { _originalFormat, _documentFormatFlags, 0, 0 };
                            return 0;
                        case 0x09:
                            reply = new byte[26];
                            BinaryPrimitives.WriteUInt16BigEndian(reply.AsSpan(24), 25);
                            return 0;
                    }
                    break;
            }
            return CheckCondition(0x05, 0x20, 0x00);
        }

        private int Write(byte[] command, byte[] payload)
        {
            switch (command[0])
            {
                // These four commands answer good status and do nothing else here. No reservation
                // is kept between RESERVE UNIT and RELEASE UNIT, and SEND DIAGNOSTIC runs no
                // self-test.
                case 0x00: // TEST UNIT READY
                case 0x16: // RESERVE UNIT
                case 0x17: // RELEASE UNIT
                case 0x1D: // SEND DIAGNOSTIC
                    return 0;
                case 0x1B: // SCAN
                    if (!_documentLoaded)
                    {
                        return CheckCondition(0x02, 0x3A, 0x00);
                    }
                    if (_window == null)
                    {
                        return CheckCondition(0x05, 0x2C, 0x00);
                    }
                    RenderWindow();
                    return 0;
                case 0x24: // SET WINDOW
                    if (payload.Length < WINDOW_DESCRIPTOR)
                    {
                        return CheckCondition(0x05, 0x1A, 0x00);
                    }
                    var descriptorLength = (payload[6] << 8) | payload[7];
                    _window = descriptorLength == 0 ? null : payload;
                    return 0;
                case 0x31: // OBJECT POSITION
                    if ((command[1] & 0x07) == 0)
                    {
                        _documentLoaded = false;
                        _imageData = null;
                    }
                    return 0;
                case 0xC0: // SET SCAN MODE
                    _scanMode = command[2];
                    return 0;
                case 0xC1: // CANCEL SCAN MODE
                    _scanMode = 0;
                    return 0;
                case 0xE1: // WRITE SCANNER DATA
                    switch (command[2])
                    {
                        case 0x05:
                            if (payload.Length != (_isK129 ? 4 : 3) * 1024)
                            {
                                return CheckCondition(0x05, 0x26, 0x00);
                            }
                            _gamma = payload;
                            return 0;
                        case 0x06:
                            LastOperationMode = (ushort)((command[4] << 8) | command[5]);
                            return 0;
                        case 0x08:
                            _originalFormat = payload[0];
                            _documentFormatFlags = payload[1];
                            return 0;
                    }
                    break;
            }
            return CheckCondition(0x05, 0x20, 0x00);
        }

        /// <summary>
        /// Hands on the next image bytes. The block that reaches the end of the page fills the buffer
        /// only partly and answers CHECK CONDITION with EOM, ILI and the residue in the sense data.
        /// </summary>
        private int ReadImageData(int transferLength, out byte[] reply)
        {
            reply = new byte[transferLength];
            if (_imageData == null)
            {
                reply = Array.Empty<byte>();
                return CheckCondition(0x05, 0x2C, 0x00);
            }
            var count = Math.Min(transferLength, _imageData.Length - _imageDataOffset);
            Array.Copy(_imageData, _imageDataOffset, reply, 0, count);
            _imageDataOffset += count;
            if (count == transferLength)
            {
                return 0;
            }
            var status = CheckCondition(0x00, 0x00, 0x00);
            _sense[2] |= 0x60;
            BinaryPrimitives.WriteUInt32BigEndian(_sense.AsSpan(3), (uint)(transferLength - count));
            return status;
        }

        /// <summary>
        /// Samples the window set last from the page: lines padded to an even byte count, 1 bit (black
        /// = 1 at or below the threshold), 8 bit gray or 24 bit RGB through the gamma table. The scan
        /// ends at the end of the window or of the page, whichever comes first.
        /// </summary>
        private void RenderWindow()
        {
            var descriptor = _window.AsSpan(WINDOW_DESCRIPTOR);
            double resolutionX = BinaryPrimitives.ReadUInt16BigEndian(descriptor.Slice(2));
            double resolutionY = BinaryPrimitives.ReadUInt16BigEndian(descriptor.Slice(4));
            var upperLeftX = BinaryPrimitives.ReadUInt32BigEndian(descriptor.Slice(6));
            var upperLeftY = BinaryPrimitives.ReadUInt32BigEndian(descriptor.Slice(10));
            var width = BinaryPrimitives.ReadUInt32BigEndian(descriptor.Slice(14));
            var length = BinaryPrimitives.ReadUInt32BigEndian(descriptor.Slice(18));
            var brightness = descriptor[22];
            var bitsPerPixel = descriptor[26];
            var synchro = descriptor[40] == 128;
            var automaticThreshold = (descriptor[43] & 0x80) != 0;

            var pageLength = upperLeftY < DocumentLength ? DocumentLength - upperLeftY : 0;
            var scanLength = synchro || length == 0 ? pageLength : Math.Min(length, pageLength);
            _linePixels = (uint)(width * resolutionX / SCANNER_UNITS_PER_INCH);
            var lines = (uint)(scanLength * resolutionY / SCANNER_UNITS_PER_INCH);
            _bytesPerLine = ((_linePixels * bitsPerPixel + 7) / 8 + 1) / 2 * 2;
            _imageData = new byte[_bytesPerLine * lines];
            _imageDataOffset = 0;

            var level = automaticThreshold ? 9 : Math.Clamp((int)brightness, 1, 17);
            var threshold = 254 - ((level - 1) * 253) / 16;

            for (var y = 0; y < lines; y++)
            {
                var imageY = (int)((upperLeftY + y * SCANNER_UNITS_PER_INCH / resolutionY) * _dpiY / SCANNER_UNITS_PER_INCH);
                var line = y * (int)_bytesPerLine;
                for (var x = 0; x < _linePixels; x++)
                {
                    var imageX = (int)Math.Floor((upperLeftX + x * SCANNER_UNITS_PER_INCH / resolutionX - DocumentLeftX) * _dpiX / SCANNER_UNITS_PER_INCH);
                    var pixel = imageX >= 0 && imageX < _imageWidth && imageY < _imageHeight ? _raster[imageY * _imageWidth + imageX] : -1;
                    int red = Tiff.GetR(pixel), green = Tiff.GetG(pixel), blue = Tiff.GetB(pixel);
                    switch (bitsPerPixel)
                    {
                        case 24:
                            _imageData[line + 3 * x] = Gamma(0, red);
                            _imageData[line + 3 * x + 1] = Gamma(1, green);
                            _imageData[line + 3 * x + 2] = Gamma(2, blue);
                            break;
                        case 8:
                            _imageData[line + x] = (byte)Math.Round((red + green + blue) / 3.0);
                            break;
                        default:
                            if (Math.Round((red + green + blue) / 3.0) <= threshold)
                            {
                                _imageData[line + x / 8] |= (byte)(0x80 >> (x % 8));
                            }
                            break;
                    }
                }
            }
        }

        private byte Gamma(int channel, int value)
        {
            return _gamma == null ? (byte)value : _gamma[channel * 1024 + value * 1023 / 255];
        }

        private int CheckCondition(byte senseKey, byte additionalSenseCode, byte additionalSenseCodeQualifier)
        {
            _sense = new byte[18];
            _sense[0] = 0xF0;
            _sense[2] = senseKey;
            _sense[7] = 10;
            _sense[12] = additionalSenseCode;
            _sense[13] = additionalSenseCodeQualifier;
            return CHECK_CONDITION;
        }
    }
}
