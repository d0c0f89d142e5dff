// Stand-in for the device library of namespaces Advantech.Adam and Advantech.Common, with only the
// members AdamNET calls. There is no hardware: the devices behind it are read from the text file
// that the environment variable ADAM_DEVICES names (see stubs/devices.txt). Opening or connecting
// succeeds only for a device in that file; channel writes are kept in memory and read back.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace Advantech.Common
{
	public enum Baudrate { baud_1200, baud_2400, baud_4800, baud_9600, baud_19200, baud_38400, baud_57600, baud_115200 }
	public enum Databits { seven = 7, eight = 8 }
	public enum Parity { none, odd, even }
	public enum Stopbits { bit_1, bit_2 }
}

namespace Advantech.Adam
{
	using Advantech.Common;

	public enum Adam5000Type
	{
		Adam5013, Adam5017, Adam5017H, Adam5017U, Adam5017UH, Adam5018, Adam5018P, Adam5024,
		Adam5050, Adam5051, Adam5052, Adam5053, Adam5055, Adam5056, Adam5060, Adam5068, Adam5069,
		Adam5080, Adam5081, Adam5091, Adam5202
	}

	public enum AdamType { Adam5000Tcp }

	public enum SearchType { Directed }

	public class AdamInformation
	{
		public byte[] IP;
		public string DeviceName;
	}

	public static class AnalogInput
	{
		public static int GetChannelTotal(Adam5000Type type)
		{
			switch (type)
			{
				case Adam5000Type.Adam5013: return 3;
				case Adam5000Type.Adam5018:
				case Adam5000Type.Adam5018P: return 7;
				default: return 8;
			}
		}
	}

	/// <summary>
	/// One line of the devices file that starts a unit, with the "slot" lines that follow it:
	///   com PORT ADDRESS CHECKSUM(0|1) BAUD NAME    a unit or module on a COM port
	///   ip ADDRESS PASSWORD NAME [addr4]            a network unit (addr4: Modbus address mode on)
	///   local NAME                                  the local controller
	///   slot N NAME VALUE...                        a module of the unit above and its channel values
	/// </summary>
	internal class Unit
	{
		public string Kind, IP, Password, Name;
		public int Port, Address, Baud;
		public bool Checksum, AddressMode;
		public SortedDictionary<int, string> Modules = new SortedDictionary<int, string>();
		public Dictionary<int, List<float>> Values = new Dictionary<int, List<float>>();

		static string m_Path;
		static DateTime m_Written;
		static List<Unit> m_Units = new List<Unit>();

		/// <summary>
		/// The file is read again when it changes, as a device's settings can change while the
		/// program runs (a password changed on the unit, say).
		/// </summary>
		public static List<Unit> All()
		{
			string path = Environment.GetEnvironmentVariable("ADAM_DEVICES");
			DateTime written = path != null && File.Exists(path) ? File.GetLastWriteTimeUtc(path) : DateTime.MinValue;
			if (path != m_Path || written != m_Written)
			{
				m_Path = path;
				m_Written = written;
				m_Units = new List<Unit>();
				if (path != null && File.Exists(path))
					foreach (string line in File.ReadAllLines(path))
						Add(line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries));
			}
			return m_Units;
		}

		static void Add(string[] w)
		{
			if (w.Length < 2 || w[0].StartsWith("#"))
				return;
			if (w[0] == "slot")
			{
				Unit u = m_Units[m_Units.Count - 1];
				int slot = int.Parse(w[1]);
				u.Modules[slot] = w[2];
				u.Values[slot] = new List<float>();
				for (int i = 3; i < w.Length; i++)
					u.Values[slot].Add(float.Parse(w[i], CultureInfo.InvariantCulture));
				return;
			}
			Unit n = new Unit();
			n.Kind = w[0];
			if (n.Kind == "com")
			{
				n.Port = int.Parse(w[1]);
				n.Address = int.Parse(w[2]);
				n.Checksum = w[3] == "1";
				n.Baud = int.Parse(w[4]);
				n.Name = w[5];
			}
			else if (n.Kind == "ip")
			{
				n.IP = w[1];
				n.Password = w[2];
				n.Name = w[3];
				n.AddressMode = w.Length > 4 && w[4] == "addr4";
			}
			else
				n.Name = w[1];
			m_Units.Add(n);
		}
	}

	/// <summary>
	/// What the three kinds of connection share: the unit's modules, channel values and ASCII
	/// commands. Address is the unit's address on a COM port; other connections ignore it.
	/// </summary>
	public abstract class AdamLink
	{
		internal abstract Unit Find(int address);

		public bool GetModuleNames(int address, out string[] names)
		{
			Unit u = Find(address);
			names = null;
			if (u == null)
				return false;
			names = new string[8];
			foreach (KeyValuePair<int, string> m in u.Modules)
				names[m.Key] = m.Value;
			return true;
		}

		public bool GetChannelValues(int address, int slot, out float[] values)
		{
			Unit u = Find(address);
			values = null;
			if (u == null || !u.Values.ContainsKey(slot))
				return false;
			values = u.Values[slot].ToArray();
			return true;
		}

		public bool SetChannelValue(int address, int slot, int channel, float value)
		{
			Unit u = Find(address);
			if (u == null || !u.Values.ContainsKey(slot) || channel < 0 || channel >= u.Values[slot].Count)
				return false;
			u.Values[slot][channel] = value;
			return true;
		}

		/// <summary>
		/// "$AAM" answers "!AA" and the unit's name, any other command "?AA". No answer is false.
		/// </summary>
		public bool AsciiCommand(string command, out string reply)
		{
			reply = null;
			int address;
			if (command == null || command.Length < 3 || !int.TryParse(command.Substring(1, 2), NumberStyles.HexNumber, null, out address))
				return false;
			Unit u = Find(address);
			if (u == null)
				return false;
			string aa = command.Substring(1, 2);
			reply = command == "$" + aa + "M" ? "!" + aa + u.Name : "?" + aa;
			return true;
		}
	}

	public class AdamCom : AdamLink
	{
		int m_iPort, m_iBaud = 9600;
		bool m_bOpen;
		public bool Checksum;

		public AdamCom(int port)
		{
			m_iPort = port;
		}

		public bool OpenComPort()
		{
			m_bOpen = Unit.All().Exists(u => u.Kind == "com" && u.Port == m_iPort);
			return m_bOpen;
		}

		public int GetPortNum()
		{
			return m_iPort;
		}

		public bool SetComPortState(Baudrate baudrate, Databits databits, Parity parity, Stopbits stopbits)
		{
			m_iBaud = int.Parse(baudrate.ToString().Substring(5));
			return m_bOpen;
		}

		public bool SetComPortTimeout(int readInterval, int readTotal, int readMultiplier, int writeTotal, int writeMultiplier)
		{
			return m_bOpen;
		}

		// A unit on the port answers only at its own address, baud rate and checksum setting.
		internal override Unit Find(int address)
		{
			if (!m_bOpen)
				return null;
			return Unit.All().Find(u => u.Kind == "com" && u.Port == m_iPort && u.Address == address && u.Checksum == Checksum && u.Baud == m_iBaud);
		}
	}

	public class AdamConfiguration
	{
		Unit m_Unit;

		internal AdamConfiguration(Unit unit)
		{
			m_Unit = unit;
		}

		public bool IsValidPassword(string password)
		{
			return m_Unit != null && password == m_Unit.Password;
		}

		public bool GetModbusAddressMode(out bool mode)
		{
			mode = m_Unit != null && m_Unit.AddressMode;
			return m_Unit != null;
		}
	}

	public class AdamSocket : AdamLink
	{
		Unit m_Unit;

		public bool Connect(AdamType type, string ip, System.Net.Sockets.ProtocolType protocol)
		{
			m_Unit = Unit.All().Find(u => u.Kind == "ip" && u.IP == ip);
			return m_Unit != null;
		}

		public void Disconnect()
		{
			m_Unit = null;
		}

		public AdamConfiguration Configuration()
		{
			return new AdamConfiguration(m_Unit);
		}

		/// <summary>
		/// The network units in the devices file, as a search within the timeout would find them.
		/// </summary>
		public static bool SearchDevices(int timeout, SearchType type, out ArrayList list)
		{
			list = new ArrayList();
			foreach (Unit u in Unit.All())
				if (u.Kind == "ip")
				{
					AdamInformation info = new AdamInformation();
					info.IP = System.Net.IPAddress.Parse(u.IP).GetAddressBytes();
					info.DeviceName = u.Name;
					list.Add(info);
				}
			return true;
		}

		internal override Unit Find(int address)
		{
			return m_Unit;
		}
	}

	public class AdamControl : AdamLink
	{
		Unit m_Unit;

		public bool OpenDevice()
		{
			m_Unit = Unit.All().Find(u => u.Kind == "local");
			return m_Unit != null;
		}

		internal override Unit Find(int address)
		{
			return m_Unit;
		}
	}
}
