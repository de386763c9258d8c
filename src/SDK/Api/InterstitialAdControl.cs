using System;
using UnityEngine;
using SDK.Common;

namespace SDK.Api
{
	/// <summary>
	/// Turns client callbacks into C# events for the scripts. Each instance gets its own client and
	/// listener.
	/// </summary>
	public class InterstitialAdControl : IAdListener
	{
		/// <summary>
		/// The client.
		/// </summary>
		private IntertitialAdClient client = null;
		/// <summary>
		/// Occurs when ad loaded.
		/// </summary>
		public event EventHandler<AdListenerEventAgr> AdLoaded = delegate {};
		/// <summary>
		/// Occurs when ad error.
		/// </summary>
		public event EventHandler<AdListenerEventAgr> AdError = delegate {};
		/// <summary>
		/// Occurs when ad dismissed.
		/// </summary>
		public event EventHandler<AdListenerEventAgr> AdDismissed = delegate {};
		public InterstitialAdControl ()   {
			// This object is passed as the listener, so client callbacks arrive at the three
			// IAdListener methods below.
			this.client = SDKClientFactory.GetIAdClient (this);
		}
		/// <summary>
		/// adsType is always empty. Handlers tell placements apart by param only.
		/// </summary>
		void IAdListener.onLoaded(string param){
			AdListenerEventAgr agr = new AdListenerEventAgr ();
			agr.adsType = string.Empty;
			agr.param = param;
			agr.error = string.Empty;
			this.AdLoaded(this, agr);
		}
		/// <summary>
		/// error holds the client's message. param still names the placement that failed.
		/// </summary>
		void IAdListener.onError(string param, string error){
			AdListenerEventAgr agr = new AdListenerEventAgr ();
			agr.adsType = string.Empty;
			agr.param = param;
			agr.error = error;
			this.AdError(this, agr);
		}
		void IAdListener.onDismissed(string param){
			AdListenerEventAgr agr = new AdListenerEventAgr ();
			agr.adsType = string.Empty;
			agr.param = param;
			agr.error = string.Empty;
			this.AdDismissed(this, agr);
		}
		/// <summary>
		/// Sets the ad listener.
		/// </summary>
		public void setAdListener(){
			// Callbacks reach AdLoaded, AdError and AdDismissed only after this registers a
			// listener with the client. Call it right after construction.
			this.client.setAdListener ();
		}
		/// <summary>
		/// Loads the ads.
		/// </summary>
		/// <param name="param">Parameter.</param>
		public void loadAds(string param){
			this.client.loadAds (param);
		}
		/// <summary>
		/// Asks the client to load the placement and show it in one step, with no separate show
		/// call.
		/// </summary>
		public void loadAndShowAds(string param){
			this.client.loadAndShowAds (param);
		}
		/// <summary>
		/// Shows the ads.
		/// </summary>
		/// <param name="param">Parameter.</param>
		public void showAds(string param){
			this.client.showAds (param);
		}
		/// <summary>
		/// Shows the test.
		/// </summary>
		/// <param name="str">String.</param>
		public void showTest(string str){
			this.client.showTest (str);
		}
		/// <summary>
		/// Adds the device test.
		/// </summary>
		/// <param name="str">String.</param>
		public void addDeviceTest(string str){
			this.client.addDeviceTest (str);
		}
	}
}
