/*
 * Event data for ad callbacks; InterstitialAdControl always leaves adsType empty.
 */
using System;
using UnityEngine;

namespace SDK.Api
{
	public class AdListenerEventAgr : EventArgs {
		public String adsType { get; set; }
		public String param { get; set; }
		public String error { get; set; }
	}
}
