using System;
using UnityEngine;

namespace SDK.Common
{
	/// <summary>
	/// DummyAdClient used when SDKClientFactory could not determine the platform
	/// </summary>
	internal class DummyAdClient : IntertitialAdClient
	{
		/// <summary>
		/// The listener.
		/// </summary>
		private IAdListener listener;
		/// <summary>
		/// Initializes a new instance of the <see cref="SDK.Common.DummyAdClient"/> class.
		/// </summary>
		public DummyAdClient(IAdListener listener)
		{
			// The listener is stored but never called, so no ad events ever fire from this client.
			this.listener = listener;
			Debug.Log ("Created DummyAdClient");
		}
		/// <summary>
		/// Sets the ad listener.
		/// </summary>
		public void setAdListener(){
			// Logging only. Handlers waiting for loaded or dismissed events will never run.
			Debug.Log ("Dummy set ads listener");
		}
		/// <summary>
		/// Loads the ads.
		/// </summary>
		/// <param name="param">Parameter.</param>
		public void loadAds(string param){
			Debug.Log ("Dummy load ad with activity, param = " + param);
		}

		public void loadAndShowAds(string param){
			// Logs and does nothing else, so nothing is shown and no dismissal follows.
			Debug.Log ("Dummy load & show ad with activity, param = " + param);
		}
		/// <summary>
		/// Shows the ads.
		/// </summary>
		/// <param name="param">Parameter.</param>
		public void showAds(string param){
			// Only logs. Code that waits for AdDismissed to change scene will not move on.
			Debug.Log ("Dummy show ad with activity, param = " + param);
		}
		/// <summary>
		/// Shows the test.
		/// </summary>
		/// <param name="str">String.</param>
		public void showTest(string str){
			Debug.Log ("Dummy " + str);
		}
		/// <summary>
		/// Adds the device test.
		/// </summary>
		/// <param name="str">String.</param>
		public void addDeviceTest(string str){
			// Only the device string is logged. No test device is registered.
			Debug.Log ("Dummy add device test " + str);
		}
	}
}
