/*
 * Wraps native iOS keychain functions linked into the app binary ("__Internal") as static C#
 * methods for strings, 32-bit and 64-bit integers, raw bytes and removal, each addressed by a key
 * and an access group. All members are static and hold no state. Each public method passes its
 * arguments unchanged to one extern function. GetData is the only exception: it first enables
 * native keychain debugging and logs the returned pointer and length when the read succeeds.
 */
using UnityEngine;
using System.Runtime.InteropServices;

namespace BrideNix
{
    internal class NPiOSKeychain : MonoBehaviour
    {
        #region DLL Imports
        [DllImport ("__Internal")]
        private static extern string keychainStringForKey(string key, string group);
        [DllImport ("__Internal")]
        private static extern bool keychainSetStringForKey(string key, string value, string group);
        
        [DllImport ("__Internal")]
        private static extern int keychainIntegerForKey(string key, string group);
        [DllImport ("__Internal")]
        private static extern bool keychainSetIntegerForKey(string key, int value, string group);
        
        [DllImport ("__Internal")]
        private static extern long keychainInteger64ForKey(string key, string group);
        [DllImport ("__Internal")]
        private static extern bool keychainSetInteger64ForKey(string key, long value, string group);

        [DllImport ("__Internal")]
        private static extern bool keychainDataForKey(string key, ref System.IntPtr data, ref int dataLength, string group);
        [DllImport ("__Internal")]
        private static extern bool keychainSetDataForKey(string key, byte[] data, int dataLength, string group);
        [DllImport ("__Internal")]
        private static extern void keychainRemoveDataForKey(string key, string group);

        [DllImport ("__Internal")]
        private static extern void setNPDebuggingKeychainEnabled(bool enabled);
        
        #endregion

		#region data
		public static bool GetData(string key, ref System.IntPtr returnData, ref int returnDataLength, string group)
		{
		    // Native keychain debugging is switched on every time data is read, before the lookup
		    // runs.
		    setNPDebuggingKeychainEnabled(true);
			bool success = keychainDataForKey(key, ref returnData, ref returnDataLength, group);
			if (success == true)
			{
				// The pointer and length are logged only on success. On failure the caller gets
				// false and the ref values are not inspected here.
				Debug.Log("NPiOSKeychain: Unity: Address of the data after: " + returnData);
                Debug.Log("NPiOSKeychain: Length: " + returnDataLength);
				return true;
			}
			else{
				return false;
			}
		}
		
		/// <summary>
		/// The byte count goes to native code separately from the array, so dataLength decides how
		/// many bytes are stored, not byteData.Length.
		/// </summary>
		public static bool SetData(string key, byte[] byteData, int dataLength, string group)
		{	
			return keychainSetDataForKey(key, byteData, dataLength, group);
		}
		#endregion
		
		#region string
		public static string GetString(string key, string group)
		{
			return keychainStringForKey(key, group);
		}
		
		/// <summary>
		/// The native call's success flag is discarded, so callers cannot tell whether the write
		/// took effect.
		/// </summary>
		public static void SetString(string key, string value, string group)
		{
			keychainSetStringForKey(key, value, group);
		}
		#endregion
		
		#region integer
		public static int GetInt(string key, string group)
		{
			return keychainIntegerForKey(key, group);
		}
		
		public static void SetInt(string key, int value, string group)
		{
			keychainSetIntegerForKey(key, value, group);
		}
		#endregion
		
		#region 64-bit integer
		public static long GetInt64(string key, string group)
		{
			return keychainInteger64ForKey(key, group);
		}
		
		public static void SetInt64(string key, long value, string group)
		{
			keychainSetInteger64ForKey(key, value, group);
		}
		#endregion
		
		#region remove keychain
		public static void RemoveDataForKey(string key, string group)
		{
			keychainRemoveDataForKey(key, group);
		}
		#endregion
	}
}
