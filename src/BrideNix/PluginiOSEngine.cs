/*
 * Offers a second static facade over the keychain helpers. Each keychain method forwards its
 * arguments directly to the matching NPiOSKeychain method and returns that result unchanged.
 */
using UnityEngine;
using System.Runtime.InteropServices;

namespace BrideNix
{
	internal class PluginiOSEngine : MonoBehaviour {

		/// <summary>
		/// This is a separate native debug switch from setNPDebuggingKeychainEnabled, which
		/// NPiOSKeychain.GetData turns on itself.
		/// </summary>
		[DllImport ("__Internal")]
		private static extern void setNPDebuggingEnabled(bool enabled);

		// NPiOSKeychain
		public static bool GetKeychainData(string key, ref System.IntPtr returnData, ref int returnDataLength, string group)
		{
			return NPiOSKeychain.GetData(key, ref returnData, ref returnDataLength, group);
		}
		/// <summary>
		/// Data writes return the native success flag, while the string and integer setters below
		/// return nothing.
		/// </summary>
		public static bool SetKeychainData(string key, byte[] byteData, int dataLength, string group)
		{
			return NPiOSKeychain.SetData(key, byteData, dataLength, group);
		}

		public static string GetKeychainString(string key, string group)
		{
			return NPiOSKeychain.GetString(key, group);
		}
		public static void SetKeychainString(string key, string value, string group)
		{
			NPiOSKeychain.SetString(key, value, group);
		}

		public static int GetKeychainInt(string key, string group)
		{
			return NPiOSKeychain.GetInt(key, group);
		}
		public static void SetKeychainInt(string key, int value, string group)
		{
			NPiOSKeychain.SetInt(key, value, group);
		}

		public static long GetKeychainInt64(string key, string group)
		{
			return NPiOSKeychain.GetInt64(key, group);
		}
		public static void SetKeychainInt64(string key, long value, string group)
		{
			NPiOSKeychain.SetInt64(key, value, group);
		}

		/// <summary>
		/// This is the only member here that calls native code directly rather than through
		/// NPiOSKeychain.
		/// </summary>
		public static void SetDebuggingEnabled(bool enabled) {
			setNPDebuggingEnabled(enabled);
		}
	}
}
