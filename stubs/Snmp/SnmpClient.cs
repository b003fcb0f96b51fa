// Stand-in for an SNMP client library (no SNMP client is served from NuGet here): SNMPv2c GET
// requests, BER-encoded over UDP, with only what the Status Manager's DorrelorPrinterManager asks.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace Lantavo.Stubs.Snmp
{
	/// <summary>
	/// Sends one SNMPv2c GET request to several agents at once and collects their answers.
	/// </summary>
	public class SnmpClient
	{
		#region Private Fields

		private readonly string _community;
		private readonly int _port;
		private readonly int _timeoutMilliseconds;

		#endregion Private Fields

		#region Constructors

		public SnmpClient(string community, int port, int timeoutMilliseconds)
		{
			_community = community;
			_port = port;
			_timeoutMilliseconds = timeoutMilliseconds;
		}

		#endregion Constructors

		#region Get

		/// <summary>
		/// Sends a GET for <paramref name="oids"/> to every target and returns the values of each
		/// answering agent, in the order of the OIDs (null where the agent has no such object). Returns
		/// when every target answered or the timeout passed; a broadcast target never answers itself,
		/// so all agents answering it within the timeout are collected.
		/// </summary>
		public Dictionary<IPAddress, object[]> Get(IEnumerable<IPAddress> targets, params string[] oids)
		{
			var answers = new Dictionary<IPAddress, object[]>();
			var sockets = new Dictionary<AddressFamily, Socket>();
			var pending = new HashSet<IPAddress>();
			int requestId = Random.Shared.Next(1, int.MaxValue);
			byte[] request = EncodeGetRequest(requestId, oids);
			try
			{
				foreach (IPAddress target in targets)
				{
					if (!sockets.TryGetValue(target.AddressFamily, out Socket socket))
					{
						socket = new Socket(target.AddressFamily, SocketType.Dgram, ProtocolType.Udp);
						if (target.AddressFamily == AddressFamily.InterNetwork)
						{
							socket.EnableBroadcast = true;
						}
						sockets[target.AddressFamily] = socket;
					}
					try
					{
						socket.SendTo(request, new IPEndPoint(target, _port));
						pending.Add(target);
					}
					catch (SocketException) { } // unreachable: no answer
				}

				var buffer = new byte[65535];
				long deadline = Environment.TickCount64 + _timeoutMilliseconds;
				while (pending.Count > 0 && Environment.TickCount64 < deadline)
				{
					var readable = sockets.Values.ToList();
					Socket.Select(readable, null, null, (int)Math.Max(1, deadline - Environment.TickCount64) * 1000);
					foreach (Socket socket in readable)
					{
						EndPoint from = new IPEndPoint(socket.AddressFamily == AddressFamily.InterNetwork ? IPAddress.Any : IPAddress.IPv6Any, 0);
						int length;
						try { length = socket.ReceiveFrom(buffer, ref from); }
						catch (SocketException) { continue; }
						object[] values = DecodeResponse(buffer, length, requestId, oids.Length);
						if (values != null)
						{
							IPAddress address = ((IPEndPoint)from).Address;
							answers[address] = values;
							pending.Remove(address);
						}
					}
				}
			}
			finally
			{
				foreach (Socket socket in sockets.Values)
				{
					socket.Dispose();
				}
			}
			return answers;
		}

		#endregion Get

		#region BER encoding

		private byte[] EncodeGetRequest(int requestId, string[] oids)
		{
			byte[][] varBinds = oids.Select(oid => Tlv(0x30, Tlv(0x06, EncodeOid(oid)), Tlv(0x05))).ToArray();
			byte[] pdu = Tlv(0xA0, Tlv(0x02, EncodeInteger(requestId)), Tlv(0x02, EncodeInteger(0)), Tlv(0x02, EncodeInteger(0)), Tlv(0x30, varBinds));
			// version 1 = SNMPv2c
			return Tlv(0x30, Tlv(0x02, EncodeInteger(1)), Tlv(0x04, Encoding.ASCII.GetBytes(_community)), pdu);
		}

		private static byte[] Tlv(byte tag, params byte[][] contents)
		{
			byte[] content = contents.SelectMany(c => c).ToArray();
			var stream = new MemoryStream();
			stream.WriteByte(tag);
			if (content.Length < 0x80)
			{
				stream.WriteByte((byte)content.Length);
			}
			else
			{
				byte[] length = EncodeInteger(content.Length).SkipWhile(b => b == 0).ToArray();
				stream.WriteByte((byte)(0x80 | length.Length));
				stream.Write(length);
			}
			stream.Write(content);
			return stream.ToArray();
		}

		private static byte[] EncodeInteger(long value)
		{
			var bytes = new List<byte>();
			do
			{
				bytes.Insert(0, (byte)value);
				value >>= 8;
			}
			while (!(value == 0 && bytes[0] < 0x80) && !(value == -1 && bytes[0] >= 0x80));
			return bytes.ToArray();
		}

		private static byte[] EncodeOid(string oid)
		{
			uint[] parts = oid.Trim('.').Split('.').Select(uint.Parse).ToArray();
			var bytes = new List<byte> { (byte)(parts[0] * 40 + parts[1]) };
			foreach (uint part in parts.Skip(2))
			{
				var sub = new List<byte> { (byte)(part & 0x7F) };
				for (uint rest = part >> 7; rest > 0; rest >>= 7)
				{
					sub.Insert(0, (byte)(0x80 | (rest & 0x7F)));
				}
				bytes.AddRange(sub);
			}
			return bytes.ToArray();
		}

		#endregion BER encoding

		#region BER decoding

		/// <summary>
		/// Returns the values of a GetResponse carrying <paramref name="requestId"/>, else null.
		/// </summary>
		private static object[] DecodeResponse(byte[] buffer, int length, int requestId, int count)
		{
			try
			{
				int position = 0;
				Read(buffer, ref position, out _, enter: true);       // message
				Read(buffer, ref position, out _);                    // version
				Read(buffer, ref position, out _);                    // community
				Read(buffer, ref position, out byte pduTag, enter: true);
				if (pduTag != 0xA2)
				{
					return null;
				}
				if ((long)DecodeValue(0x02, buffer, Read(buffer, ref position, out _), position) != requestId)
				{
					return null;
				}
				Read(buffer, ref position, out _);                    // error status
				Read(buffer, ref position, out _);                    // error index
				Read(buffer, ref position, out _, enter: true);       // var bind list
				var values = new object[count];
				for (int i = 0; i < count && position < length; i++)
				{
					Read(buffer, ref position, out _, enter: true);   // var bind
					Read(buffer, ref position, out _);                // name
					int valueStart = Read(buffer, ref position, out byte tag);
					values[i] = DecodeValue(tag, buffer, valueStart, position);
				}
				return values;
			}
			catch (IndexOutOfRangeException) { return null; }
			catch (ArgumentException) { return null; }
		}

		/// <summary>
		/// Reads the tag and length at <paramref name="position"/>, returns where the content starts
		/// and moves <paramref name="position"/> past the element, or into it when <paramref name="enter"/>.
		/// </summary>
		private static int Read(byte[] buffer, ref int position, out byte tag, bool enter = false)
		{
			tag = buffer[position];
			int contentLength = ReadLength(buffer, position + 1, out int contentStart);
			position = enter ? contentStart : contentStart + contentLength;
			return contentStart;
		}

		private static int ReadLength(byte[] buffer, int position, out int contentStart)
		{
			int length = buffer[position];
			contentStart = position + 1;
			if (length >= 0x80)
			{
				int count = length & 0x7F;
				length = 0;
				for (int i = 0; i < count; i++)
				{
					length = (length << 8) | buffer[contentStart++];
				}
			}
			return length;
		}

		private static object DecodeValue(byte tag, byte[] buffer, int start, int end)
		{
			switch (tag)
			{
				case 0x02: // INTEGER
					long value = (sbyte)buffer[start];
					for (int i = start + 1; i < end; i++)
					{
						value = (value << 8) | buffer[i];
					}
					return value;
				case 0x41: // Counter32
				case 0x42: // Gauge32
				case 0x43: // TimeTicks
				case 0x46: // Counter64
					long unsigned = 0;
					for (int i = start; i < end; i++)
					{
						unsigned = (unsigned << 8) | buffer[i];
					}
					return unsigned;
				case 0x04: // OCTET STRING
					return Encoding.UTF8.GetString(buffer, start, end - start);
				case 0x40: // IpAddress
					return new IPAddress(buffer.AsSpan(start, end - start)).ToString();
				default:   // NULL, noSuchObject, noSuchInstance, endOfMibView, other types
					return null;
			}
		}

		#endregion BER decoding
	}
}
