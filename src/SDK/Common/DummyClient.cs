using System;
using UnityEngine;

namespace SDK.Common
{
	/// <summary>
	/// DummyClient used when SDKClientFactory could not determine the platform
	/// </summary>
	internal class DummyClient : SDKClient
	{
		/// <summary>
		/// The listener.
		/// </summary>
		private ISDKListener listener;
		/// <summary>
		/// Initializes a new instance of the <see cref="SDK.Common.DummyClient"/> class.
		/// </summary>
		/// <param name="listener">Listener.</param>
		public DummyClient(ISDKListener listener)
		{
			// The listener is never called, so startSDK raises neither onSuccess nor onError.
			this.listener = listener;
			Debug.Log ("Created DummyClient");
		}
		/// <summary>
		/// Starts the SD.
		/// </summary>
		public void startSDK(){
			// With no callback, code waiting on onSuccess never loads ads from here.
			Debug.Log ("Dummy start SDK");
		}
		/// <summary>
		/// Exits the app.
		/// </summary>
		public void exitApp(){
			// Only logs. The application keeps running.
			Debug.Log ("Dummy exit App");
		}
		/// <summary>
		/// Shows the test.
		/// </summary>
		/// <param name="str">String.</param>
		public void showTest(string str){
			// The string is written to the Unity log only.
			Debug.Log ("Dummy " + str);
		}
	}
}
