/*
 * Wraps PlayerPrefs, and files under the persistent data path, behind static get/set pairs keyed
 * by string. Booleans are stored as ints. Objects and hashtables go through BinaryFormatter,
 * either into a file named after the key or as Base64 text inside PlayerPrefs. Every formatter
 * here uses VersionDeserializationBinder, so stored types resolve against the running assembly.
 */
using UnityEngine;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.Security.Cryptography;
using System.Collections;

namespace DallaVo {

    public class DataAccess : MonoBehaviour {
        #region Methods
		public static bool getBool(string key)
		{
			// Any stored value of 1 or more counts as true; a missing key reads as 0 and so as
			// false.
			if(PlayerPrefs.GetInt(key) >= 1)
			{
				return true;
			}
			return false;
		}
		
		public static void setBool(string key, bool value)
		{
			if (value)
			{
				PlayerPrefs.SetInt(key, 1);
			}
			else
			{
				PlayerPrefs.SetInt(key, 0);
			}
		}
		
		public static int getInt(string key)
		{
			return PlayerPrefs.GetInt(key);
		}
		
		public static void setInt(string key, int value)
		{
			PlayerPrefs.SetInt(key, value);
		}
		
		public static string getString(string key)
		{
			return PlayerPrefs.GetString(key);
		}
		
		public static void setString(string key, string value)
		{
			PlayerPrefs.SetString(key, value);
		}
		
		public static void setHashTable(string key, Hashtable value)
		{
			string path = serializedFilePath(key);
			
			// FileMode.Create truncates an existing file, so each call replaces the whole stored
			// table.
			Stream stream = File.Open(path, FileMode.Create);
			BinaryFormatter bFormatter = new BinaryFormatter();
			bFormatter.Binder = new VersionDeserializationBinder();
			bFormatter.Serialize(stream, value);
			stream.Close();
		}
		
		public static Hashtable getHashTable(string key)
		{			
			string path = serializedFilePath(key);
			
			// A missing file yields null rather than an empty table, so callers must check for
			// null.
			if (!File.Exists(path))
			{
				return null;
			}
			
			Hashtable deserializedProperties = new Hashtable();
			
			Stream stream = File.Open(path, FileMode.Open);
			try
			{
				BinaryFormatter bFormatter = new BinaryFormatter();
				bFormatter.Binder = new VersionDeserializationBinder();
				deserializedProperties = (Hashtable)bFormatter.Deserialize(stream);
			}
			finally
			{
				// Closing in finally releases the file even when deserialization or the cast
				// throws.
				stream.Close();
			}
			
			return deserializedProperties;
		}
		
		public static bool getSecureBool(string key)
		{
			int num = PlayerPrefs.GetInt(key);
			if (num > 0)
			{
				return true;
			}
			
			return false;
		}
		
		public static void setSecureBool(string key, bool value)
		{
			int num = value ? 1 : 0;
			PlayerPrefs.SetInt(key, num);
		}
		
		public static int getSecureInt(string key)
		{
			return PlayerPrefs.GetInt(key);
		}
		
		public static void setSecureInt(string key, int value)
		{
			PlayerPrefs.SetInt(key, value);
		}
		
		public static string getSecureString(string key)
		{
			return PlayerPrefs.GetString(key);
		}
		
		public static void setSecureString(string key, string value)
		{
			PlayerPrefs.SetString(key, value);
		}
		
		public static bool setSecureHashTable(string key, Hashtable value)
		{
			return setSecureObject(key, value);
		}
		
		public static Hashtable getSecureHashTable(string key)
		{
			return (Hashtable)getSecureObject(key);
		}
		
		public static bool setSecureObject(string key, object value)
		{
			MemoryStream stream = new MemoryStream();
			BinaryFormatter bFormatter = new BinaryFormatter();
			bFormatter.Binder = new VersionDeserializationBinder();
			bFormatter.Serialize(stream, value);
			// The serialized bytes are Base64-encoded because PlayerPrefs stores only strings,
			// ints and floats; the method returns true whenever serialization does not throw.
			PlayerPrefs.SetString(key, System.Convert.ToBase64String(stream.ToArray()));
			return true;
		}

		public static object getSecureObject(string key)
		{
			string data = PlayerPrefs.GetString(key);
			// An absent key reads back as an empty string, which is treated as no stored object.
			if (string.IsNullOrEmpty(data))
			{
				return null;
			}
			
			BinaryFormatter bFormatter = new BinaryFormatter();
			bFormatter.Binder = new VersionDeserializationBinder();
			return bFormatter.Deserialize(new MemoryStream(System.Convert.FromBase64String(data)));
		}
		
		public static string serializedFilePath(string key)
		{
			string path = NPFileManager.privateDirectory();
			// Joins with two slashes and adds .txt, so key "scores" becomes the persistent data
			// path followed by //scores.txt.
			path = string.Format("{0}//{1}.txt", path, key);
			return path;
		}
		
		public static void SetDebugEnabled (bool enabled)
		{
			// Set Debugging Enabled on the BrideNix, if possible
			if (Application.platform == RuntimePlatform.IPhonePlayer) {
				// The plugin call is made only on the iPhone player; on other platforms the flag
				// is ignored.
				BrideNix.PluginiOSEngine.SetDebuggingEnabled(enabled);
			}
		}
	#endregion
    }
	
	/// <summary>
	/// Redirects every type named in a serialized stream to the assembly executing this code, so
	/// the assembly name recorded in the stream does not have to match the loaded one.
	/// </summary>
	public sealed class VersionDeserializationBinder : SerializationBinder
	{
		public override System.Type BindToType(string assemblyName, string typeName)
		{	
			if (!string.IsNullOrEmpty(assemblyName) && !string.IsNullOrEmpty(typeName))
			{
				System.Type deserializedType = null;
				
				assemblyName = System.Reflection.Assembly.GetExecutingAssembly().FullName;
				
				// Type.GetType returns null when the type is not found in that assembly; null or
				// empty names also lead to a null result.
				deserializedType = System.Type.GetType(string.Format("{0}, {1}", typeName, assemblyName));
				
				return deserializedType;
			}
			
			return null;
		}
	}
}
