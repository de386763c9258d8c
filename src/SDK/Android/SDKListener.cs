using UnityEngine;
using System;
using SDK.Common;

namespace SDK.Android
{
	/// <summary>
	/// SD k listener.
	/// </summary>
	internal class SDKListener : AndroidJavaProxy {
		/// <summary>
		/// Proxy for the Java interface named in Utils.SDKListenerClassName. Java finds onSuccess
		/// and onError by name.
		/// </summary>
		private ISDKListener listener;
		/// <summary>
		/// Initializes a new instance of the <see cref="SDK.Android.SDKListener"/> class.
		/// </summary>
		/// <param name="listener">Listener.</param>
		internal SDKListener(ISDKListener listener) : base(Utils.SDKListenerClassName) { 
			this.listener = listener;
		}
		/// <summary>
		/// Raises the success event.
		/// </summary>
		/// <param name="str">String.</param>
		void onSuccess(string str){
			// Forwards the string unchanged. SDKControl then drops it.
			listener.onSuccess (str);
		}
		/// <summary>
		/// Raises the error event.
		/// </summary>
		/// <param name="str">String.</param>
		void onError(string str){
			// Forwards the error string unchanged. SDKControl raises onError without it.
			listener.onError (str);
		}
	}
}
