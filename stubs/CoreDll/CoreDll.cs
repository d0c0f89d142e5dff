// Stand-in for the Windows CE registry calls (coredll.dll) that Lib5240.Registry makes: each call
// is handed on to the runtime's Microsoft.Win32.Registry. Compiled into the plug-in.
using System;
using System.Collections.Generic;
using Microsoft.Win32;

namespace Lib5240
{
	public class CoreDll
	{
		public const int REG_SZ = 1;
		public const int REG_BINARY = 3;
		public const int REG_DWORD = 4;
		public const int ERROR_SUCCESS = 0;
		public const int ERROR_FILE_NOT_FOUND = 2;
		public const int ERROR_INVALID_HANDLE = 6;
		public const int ERROR_MORE_DATA = 234;
		public const int ERROR_NO_MORE_ITEMS = 259;

		private static Dictionary<uint, RegistryKey> m_Keys = new Dictionary<uint, RegistryKey>();
		private static uint m_NextHandle = 1;

		private static RegistryKey Root(uint rootKey)
		{
			switch (rootKey)
			{
				case 0x80000000: return Microsoft.Win32.Registry.ClassesRoot;
				case 0x80000001: return Microsoft.Win32.Registry.CurrentUser;
				case 0x80000002: return Microsoft.Win32.Registry.LocalMachine;
				case 0x80000003: return Microsoft.Win32.Registry.Users;
			}
			RegistryKey key;
			m_Keys.TryGetValue(rootKey, out key);
			return key;
		}

		private static uint AddKey(RegistryKey key)
		{
			lock (m_Keys)
			{
				m_Keys[m_NextHandle] = key;
				return m_NextHandle++;
			}
		}

		public static int RegOpenKeyEx(uint hKey, string lpSubKey, int ulOptions, int samDesired, ref uint phkResult)
		{
			RegistryKey root = Root(hKey);
			if (root == null)
				return ERROR_INVALID_HANDLE;
			RegistryKey key = root.OpenSubKey(lpSubKey.TrimEnd('\\'), true);
			if (key == null)
				return ERROR_FILE_NOT_FOUND;
			phkResult = AddKey(key);
			return ERROR_SUCCESS;
		}

		public static int RegCreateKeyEx(uint hKey, string lpSubKey, int Reserved, string lpClass, int dwOptions, int samDesired, IntPtr lpSecurityAttributes, ref uint phkResult, ref uint lpdwDisposition)
		{
			RegistryKey root = Root(hKey);
			if (root == null)
				return ERROR_INVALID_HANDLE;
			phkResult = AddKey(root.CreateSubKey(lpSubKey.TrimEnd('\\')));
			return ERROR_SUCCESS;
		}

		public static int RegCloseKey(uint hKey)
		{
			RegistryKey key;
			lock (m_Keys)
			{
				if (!m_Keys.TryGetValue(hKey, out key))
					return ERROR_INVALID_HANDLE;
				m_Keys.Remove(hKey);
			}
			key.Close();
			return ERROR_SUCCESS;
		}

		/// <summary>
		/// A null lpData asks only for the size. Strings come back as UTF-16 bytes with their
		/// terminating null, as a string value is stored on the device; DWORDs as four bytes in host
		/// order.
		/// </summary>
		public static int RegQueryValueEx(uint hKey, string lpValueName, int lpReserved, out int lpType, byte[] lpData, ref int lpcbData)
		{
			lpType = 0;
			RegistryKey key = Root(hKey);
			if (key == null)
				return ERROR_INVALID_HANDLE;
			object value = key.GetValue(lpValueName);
			if (value == null)
				return ERROR_FILE_NOT_FOUND;
			byte[] bytes;
			if (value is string)
			{
				lpType = REG_SZ;
				bytes = System.Text.Encoding.Unicode.GetBytes((string)value + "\0");
			}
			else if (value is int)
			{
				lpType = REG_DWORD;
				bytes = BitConverter.GetBytes((int)value);
			}
			else
			{
				lpType = REG_BINARY;
				bytes = (byte[])value;
			}
			if (lpData == null)
			{
				lpcbData = bytes.Length;
				return ERROR_SUCCESS;
			}
			if (lpcbData < bytes.Length)
			{
				lpcbData = bytes.Length;
				return ERROR_MORE_DATA;
			}
			Array.Copy(bytes, lpData, bytes.Length);
			lpcbData = bytes.Length;
			return ERROR_SUCCESS;
		}

		public static int RegSetValueEx(uint hKey, string lpValueName, int Reserved, int dwType, byte[] lpData, int cbData)
		{
			RegistryKey key = Root(hKey);
			if (key == null)
				return ERROR_INVALID_HANDLE;
			if (dwType == REG_SZ)
				key.SetValue(lpValueName, System.Text.Encoding.Unicode.GetString(lpData, 0, cbData).TrimEnd('\0'));
			else if (dwType == REG_DWORD)
				key.SetValue(lpValueName, BitConverter.ToInt32(lpData, 0), RegistryValueKind.DWord);
			else
			{
				byte[] bytes = new byte[cbData];
				Array.Copy(lpData, bytes, cbData);
				key.SetValue(lpValueName, bytes, RegistryValueKind.Binary);
			}
			return ERROR_SUCCESS;
		}

		/// <summary>
		/// As on the device, lpcbName gives the size of the caller's string buffer, the name and its
		/// terminating null are written at its start, and lpcbName gets the name's length.
		/// </summary>
		public static unsafe int RegEnumKeyEx(uint hKey, int dwIndex, string lpName, ref int lpcbName, int lpReserved, string lpClass, ref int lpcbClass, ref FILETIME lpftLastWriteTime)
		{
			RegistryKey key = Root(hKey);
			if (key == null)
				return ERROR_INVALID_HANDLE;
			string[] names = key.GetSubKeyNames();
			if (dwIndex >= names.Length)
				return ERROR_NO_MORE_ITEMS;
			string name = names[dwIndex];
			if (name.Length >= Math.Min(lpcbName, lpName.Length))
			{
				lpcbName = name.Length;
				return ERROR_MORE_DATA;
			}
			fixed (char* p = lpName)
			{
				for (int i = 0; i <= name.Length; i++)
					p[i] = i < name.Length ? name[i] : '\0';
			}
			lpcbName = name.Length;
			return ERROR_SUCCESS;
		}
	}
}
