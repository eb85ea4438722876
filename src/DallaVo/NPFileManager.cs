/*
 * Supplies storage directories: the persistent data path that DataAccess uses for serialized
 * files, and a Documents path derived from the application data path.
 */
using System;
using UnityEngine;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;

namespace DallaVo {
	public class NPFileManager : MonoBehaviour {

		private static object _lock = new object ();
	    public static string privateDirectory()
	    {
	       	return Application.persistentDataPath;
	    }
		
		public static string GetiPhoneDocumentsPath()
		{
			// Drops the last five characters and then the final path segment: /a/b/App.app/Data
			// becomes /a/b/App.app, then /a/b, and the method returns /a/b/Documents.
			string path = Application.dataPath.Substring(0, Application.dataPath.Length - 5);
			path = path.Substring(0, path.LastIndexOf('/'));
			return path +  "/Documents";
		}
	}
}
