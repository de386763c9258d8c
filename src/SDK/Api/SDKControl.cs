using System;
using UnityEngine;
using SDK.Common;

namespace SDK.Api
{
	/// <summary>
	/// Wraps the SDK client and raises onSuccess or onError when the SDK start finishes.
	/// </summary>
	public class SDKControl : ISDKListener
	{
		/// <summary>
		/// The client.
		/// </summary>
		private SDKClient client = null;
		/// <summary>
		/// Occurs when on success.
		/// </summary>
		public event EventHandler<EventArgs> onSuccess = delegate {};
		/// <summary>
		/// Occurs when on error.
		/// </summary>
		public event EventHandler<EventArgs> onError = delegate {};
		public SDKControl() {
			this.client = SDKClientFactory.GetISDKClient (this);
		}
		/// <summary>
		/// The string from the client is discarded. Subscribers only get EventArgs.Empty.
		/// </summary>
		void ISDKListener.onSuccess(string str){
			this.onSuccess (this, EventArgs.Empty);
		}
		void ISDKListener.onError(string str){
			this.onError (this, EventArgs.Empty);
		}
		/// <summary>
		/// Starts the SD.
		/// </summary>
		public void startSDK(){
			// The result arrives later through onSuccess or onError, not as a return value.
			this.client.startSDK ();
		}
		/// <summary>
		/// Exits the app.
		/// </summary>
		public void exitApp(){
			this.client.exitApp ();
		}
		/// <summary>
		/// Shows the test.
		/// </summary>
		/// <param name="str">String.</param>
		public void showTest(string str){
			this.client.showTest (str);
		}
	}
}
