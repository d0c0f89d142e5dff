using System;
using System.Runtime.InteropServices;
using System.Data;
using System.Text;

namespace Lib5240
{
	/// <summary>
	/// Registry functionality.
	/// </summary>
	public class Registry
	{
		/// <summary>
		/// Only static members are used, so the constructor is private to block instances.
		/// </summary>
		private Registry() { /* never called */ }

		public static string GetString (uint rootKey, string keyName, string valueName)
		{
			// The empty string is returned when the key or value is missing or decoding throws.
			string sRet = "";
			try
			{
				byte[] b =  GetValue(rootKey, keyName, valueName);
				if (b != null) 
				{
					// The value bytes are decoded as UTF-16, without the terminating null
					// characters stored with the value.
					sRet = System.Text.Encoding.Unicode.GetString(b, 0, b.Length).TrimEnd('\0');
				}
			}
			catch
			{
			}

			return sRet;
		}

		public static int SetString (uint rootKey, string keyName, string valueName, string valueData)
		{
			byte[] b = System.Text.Encoding.Unicode.GetBytes(valueData);
			return SetValue(rootKey, keyName, valueName, CoreDll.REG_SZ, b);
		}

		public static int GetInt (uint rootKey, string keyName, string valueName)
		{
			// 0 is returned both for a missing value and for a stored 0, so callers cannot tell
			// them apart.
			int iRet = 0;
			try
			{
				byte[] b =  GetValue(rootKey, keyName, valueName);
				if (b != null) 
				{
					// Only the first four bytes are used, in host byte order. Data shorter than
					// four bytes throws, the catch swallows it, and 0 is returned.
					iRet = System.BitConverter.ToInt32(b, 0);
				}
			}
			catch
			{
			}

			return iRet;
		}

		public static int SetInt (uint rootKey, string keyName, string valueName, int valueData)
		{
			byte[] b = System.BitConverter.GetBytes(valueData);
			return SetValue(rootKey, keyName, valueName, CoreDll.REG_DWORD, b);
		}

		/// <summary>
		/// Get a registry value.
		/// 
		/// </summary>
		/// <param name="keyName">The registry key</param>
		/// <param name="valueName">The key name</param>
		/// <returns>byte array or null</returns>
		private static byte[] GetValue (uint rootKey, string keyName, string valueName)
		{
			uint hKey = 0;

			byte[] bytRet = null;
			try
			{
				int iResult = CoreDll.RegOpenKeyEx(rootKey, keyName, 0, 0, ref hKey);
				if (iResult == 0)
				{
					// we have a valid key
					int lpType = 0;
					int lpcbData = 0;

					// This first query passes no buffer and only learns the size in lpcbData. The
					// second query fills a buffer of that size. A size of 0 leaves the result
					// null.
					int iValue = CoreDll.RegQueryValueEx(hKey, valueName, 0, out lpType, null, ref lpcbData);
					if (lpcbData != 0)
					{
						bytRet = new byte[lpcbData];
						iValue = CoreDll.RegQueryValueEx(hKey, valueName, 0, out lpType, bytRet, ref lpcbData);
					}
				}
			}
			finally 
			{
				// hKey stays 0 when the open fails, so only a key that was actually opened is
				// closed.
				if (hKey != 0)
					CoreDll.RegCloseKey(hKey);
			}

			return bytRet;
		}

		/// <summary>
		/// Set a registry value. 
		/// 
		/// </summary>
		/// <param name="keyName">Name of the key</param>
		/// <param name="valueName">The key name</param>
		/// <param name="dataType">Type of the data (string or integer)</param>
		/// <param name="dataValue">Value of the data</param>
		/// <returns>0 is success else a win32 error code</returns>
		/// <remarks>This function will create the key if it doesn't exist.</remarks>
		private static int SetValue(uint rootKey, string keyName, string valueName, int dataType, byte[] dataValue) 
		{
			int iReturn = 0;
			uint hKey = 0;
			uint lpdwDisp = 0;
			try
			{
				// Assigning inside the condition keeps the create error code as the return value
				// when creation fails.
				if ((iReturn = CoreDll.RegCreateKeyEx(rootKey, keyName, 0, null, 0, 0, IntPtr.Zero, ref hKey, ref lpdwDisp)) == 0)
				{
					iReturn = CoreDll.RegSetValueEx(hKey, valueName, 0, dataType, dataValue, dataValue.Length);
				}
			}
			finally
			{
				if (hKey != 0)
					CoreDll.RegCloseKey(hKey);
			}

			return iReturn;
		}

		public static string[] GetSubKeyList(uint rootKey, string keyName)
		{
			uint hKey = 0;
			int i, lpcbName, iValue, lpcbClass, dwIndex;
			string buffer, lpClass;
			FILETIME fileTime;

			lpcbName = 100;
			buffer = ""; buffer = buffer.PadLeft(lpcbName);

			lpcbClass = 100;
			lpClass = ""; lpClass = lpClass.PadLeft(lpcbClass);

			fileTime.intLow = 0; fileTime.intHigh = 0;

			// At most 255 names are collected. Unused slots remain null.
			string[] sRet = new string[255];

			try
			{
				iValue = CoreDll.RegOpenKeyEx(rootKey, keyName, 0, 0, ref hKey);
				if (iValue == 0)
				{
					dwIndex = 0;
					for (i = 0; i < 255; i++)
					{
						// The sizes are in/out: each call gets the whole buffers again.
						lpcbName = 100;
						lpcbClass = 100;
						int iResult = CoreDll.RegEnumKeyEx(hKey, dwIndex, buffer, ref lpcbName, 0, lpClass, ref lpcbClass, ref fileTime);
						// Any code but success, including the end of the list and a name longer
						// than the buffer, stops the loop and returns the names gathered so far.
						if (iResult != CoreDll.ERROR_SUCCESS)
						{
							return sRet;
						}
						else
						{
							// lpcbName is the length of the name written at the start of the buffer.
							sRet[i] = buffer.Substring(0, lpcbName);
							dwIndex++;
						}
					}
					return sRet;
				}
			}
			finally 
			{
				if (hKey != 0)
					CoreDll.RegCloseKey(hKey);
			}

			return sRet;
		}
	}

	/// <summary>
	/// Various checks for determining if a string is an integer or a decimal number
	/// </summary>
	public class NumericFunction
	{
		public static bool IsNumeric(string inputString)
		{
			uint i;
			int dotCount = 0;
			bool isSignFound = false;

			// A null input throws here, before the length check.
			Char[]charArray = inputString.ToCharArray();

			if (inputString.Length == 0) {
				return false;
			}
			for (i = 0; i < inputString.Length; i++) {
				char sChar = charArray[i];
				switch (sChar) {
					case '0':
						// continue
						break;
					case '1':
						// continue
						break;
					case '2':
						// continue
						break;
					case '3':
						// continue
						break;
					case '4':
						// continue
						break;
					case '5':
						// continue
						break;
					case '6':
						// continue
						break;
					case '7':
						// continue
						break;
					case '8':
						// continue
						break;
					case '9':
						// continue
						break;
					case '.':
						dotCount++;
						// A second dot or a leading dot is rejected. For example, ".5" and "1.2.3"
						// fail, while "5." and "+0.5" pass.
						if (dotCount > 1 || i == 0){
							return false;
						}
                        break;
					case '-':
					case '+':
						if (isSignFound) {
							return false;
						}
						// A lone "+" or "-" is rejected, and a sign is accepted only at position
						// 0.
						if (!isSignFound && inputString.Length == 1) {
							return false;
						}
						if (i != 0) {
							return false;
						}
						isSignFound = true;
						break;
					// Anything else is rejected, including spaces, exponents, group separators and
					// non-ASCII digits.
					default:
						return false;
				}
			}
			// At least one digit besides the sign and the dot.
			return inputString.Length > dotCount + (isSignFound ? 1 : 0);
		}

		/// <summary>
		/// Applies the same rules as IsNumeric but without the dot. For example, "-12" passes while
		/// "1.0" and "" fail.
		/// </summary>
		public static bool IsInteger(string inputString)
		{
			uint i;
			bool isSignFound = false;

			Char[]charArray = inputString.ToCharArray();

			if (inputString.Length == 0) 
			{
				return false;
			}
			for (i = 0; i < inputString.Length; i++) 
			{
				char sChar = charArray[i];
				switch (sChar) 
				{
					case '0':
						// continue
						break;
					case '1':
						// continue
						break;
					case '2':
						// continue
						break;
					case '3':
						// continue
						break;
					case '4':
						// continue
						break;
					case '5':
						// continue
						break;
					case '6':
						// continue
						break;
					case '7':
						// continue
						break;
					case '8':
						// continue
						break;
					case '9':
						// continue
						break;
					case '-':
					case '+':
						if (isSignFound) 
						{
							return false;
						}
						if (!isSignFound && inputString.Length == 1) 
						{
							return false;
						}
						if (i != 0) 
						{
							return false;
						}
						isSignFound = true;
						break;
					default:
						return false;
				}
			}
			return true;
		}
	}

    /// <summary>
    /// As C# structs, these are marshalled sequentially in field order, so the order here is the
    /// native layout.
    /// </summary>
    public struct KEYBD_IN 
    {
        public uint type;
        public KEYBD_INPUT ki;
    }
 
    public struct KEYBD_INPUT 
    {
        public ushort wVk;
        public ushort wScan;
        public uint dwFlags;
        public uint time;
        public uint dwExtraInfo;
    }
 
    public struct MOUSE_IN
    {
        public uint type;
        public MOUSE_INPUT mi;
    }
 
    public struct MOUSE_INPUT 
    {
        public uint dx;
        public uint dy;
        public uint mouseData;
        public uint dwFlags;
        public uint time;
        public uint dwExtraInfo;
    }

	public struct PALETTEENTRY 
	{
		public byte peRed;
		public byte peGreen;
		public byte peBlue;
		public byte peFlags;
	 }

	 /// <summary>
	 /// Holds two 32-bit halves, low part first. GetSubKeyList passes it to RegEnumKeyEx.
	 /// </summary>
	 public struct FILETIME
	 {
		public int intLow;
		public int intHigh;
	 }
}
