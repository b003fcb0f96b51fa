using System;
using System.IO;
using System.IO.Pipes;
using De.Lantavo.Common;

namespace De.Lantavo.Ipc
{
    /// <summary>
    /// Extensions class for named pipes between processes.
    /// </summary>
    public static class LantavoNamedPipeHelpers
    {
        /// <summary>
        /// Initial buffer size for a message; the buffer grows as data arrives.
        /// </summary>
        private const int ReadChunkSize = 81920;
        /// <summary>
        /// Reads all bytes from the named pipe.
        /// </summary>
        /// <param name="pipe">The named pipe.</param>
        /// <returns>The read bytes.</returns>
        public static byte[] ReadAll(this PipeStream pipe)
        {
            // A null pipe fails here instead of inside the first read.
            if (pipe == null)
                throw new ArgumentNullException("pipe");

            // Each message starts with a 4-byte length in the machine's byte order, written by
            // WriteAll.
            byte[] lengthBytes = new byte[4];
            // A pipe that ends between two messages gives an empty array. If it ends within the
            // length, no message is returned.
            int lengthBytesRead = ReadBytes(pipe, lengthBytes, 0);
            if (lengthBytesRead != 0 && lengthBytesRead < lengthBytes.Length)
                throw new EndOfStreamException("Pipe ended before the message length was received.");
            // Only a negative length is rejected; a zero length returns an empty array.
            int length = BitConverter.ToInt32(lengthBytes, 0);
            // Rejected so that a negative value never becomes an array size.
            if (length < 0)
                throw new InvalidDataException("Invalid message length received from pipe.");

            // The buffer starts at no more than 80 KB, so a large length is not allocated at once.
            // A 300000-byte message starts with 81920 bytes.
            byte[] data = new byte[Math.Min(length, ReadChunkSize)];
            // Returns how many bytes were filled; fewer than the buffer size means the pipe ended.
            int bytesRead = ReadBytes(pipe, data, 0);
            // The buffer grows only while it is full and still short of the declared length.
            while (bytesRead == data.Length && data.Length < length)
            {
                // Doubles, capped at the length; the cast back to int is safe since the cap is an
                // int. For 300000 bytes: 81920, 163840, then 300000.
                Array.Resize(ref data, (int)Math.Min((long)data.Length * 2, length));
                bytesRead = ReadBytes(pipe, data, bytesRead);
            }

            // An early end means the message is incomplete, so it is not returned.
            if (bytesRead < length)
                throw new EndOfStreamException("Pipe ended before the whole message was received.");
            return data;
        }

        /// <summary>
        /// Reads from the pipe into the data array, starting at the given offset, until it is full or the pipe ends.
        /// </summary>
        /// <param name="pipe">The pipe.</param>
        /// <param name="data">The data.</param>
        /// <param name="offset">The offset to start at.</param>
        /// <returns>The number of bytes in the data array that have been filled.</returns>
        private static int ReadBytes(PipeStream pipe, byte[] data, int offset)
        {
            // Starts at the offset so bytes already in the buffer are counted, and the return is
            // the total filled.
            int bytesRead = offset;
            try
            {
                int currentRead;
                do
                {
                    // A read of zero bytes means the pipe ended, which stops the loop without an
                    // error.
                    currentRead = pipe.Read(data, bytesRead, data.Length - bytesRead);
                    bytesRead += currentRead;
                } while (bytesRead < data.Length && currentRead != 0 && pipe.IsConnected);
            }
            catch (ObjectDisposedException)
            {
                // A disposed pipe ends the read quietly; the bytes read so far are returned.
                LantavoTracer.TraceInfo("Pipe has been disposed.");
            }

            // Callers compare this with the buffer length to spot an early end.
            return bytesRead;
        }

        /// <summary>
        /// Writes all bytes to the named pipe.
        /// </summary>
        /// <param name="pipe">The named pipe.</param>
        /// <param name="data">The data bytes to write.</param>
        public static void WriteAll(this Stream pipe, byte[] data)
        {
            // Both arguments are checked before anything is written, so nothing partial goes out.
            if (pipe == null)
                throw new ArgumentNullException("pipe");
            if (data == null)
                throw new ArgumentNullException("data");

            // The 4-byte length prefix, in machine byte order, that ReadAll reads first.
            byte[] dataLength = BitConverter.GetBytes(data.Length);
            pipe.Write(dataLength, 0, dataLength.Length);
            // The length and the payload are written as two calls, so two writers sharing one
            // stream can interleave them.
            pipe.Write(data, 0, data.Length);
        }
    }
}
