// Stand-in for Unity's Ping and AndroidJavaObject. Ping sends a real ICMP echo, at once, to the address in
// PING_ADDRESS (127.0.0.1 when unset), never to the address written in the code. An AndroidJavaObject wraps
// the .NET object that stands for the Java one and calls its methods and reads its fields by name.
using System;
using System.Net.NetworkInformation;
using System.Reflection;

namespace UnityEngine {

	public sealed class Ping {
		public bool isDone { get; private set; }

		public Ping(string address) {
			string target = Environment.GetEnvironmentVariable("PING_ADDRESS");
			try {
				isDone = new System.Net.NetworkInformation.Ping().Send(string.IsNullOrEmpty(target) ? "127.0.0.1" : target, 1000).Status == IPStatus.Success;
			} catch (PingException) {
				isDone = false;
			}
		}
	}

	public class AndroidJavaObject {
		readonly object target;

		internal AndroidJavaObject(object target) {
			this.target = target;
		}

		public T Call<T>(string methodName, params object[] args) {
			return Wrap<T>(target.GetType().GetMethod(methodName).Invoke(target, args));
		}

		public T Get<T>(string fieldName) {
			return Wrap<T>(target.GetType().GetField(fieldName).GetValue(target));
		}

		static T Wrap<T>(object value) {
			return value != null && typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(value) : (T)value;
		}
	}
}
