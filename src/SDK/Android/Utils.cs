/*
 * Holds the Java class names that the Android clients pass to AndroidJavaClass and
 * AndroidJavaProxy, one constant per bridged class.
 */
using UnityEngine;

namespace SDK.Android
{
	/// <summary>
	/// Utils.
	/// </summary>
	internal class Utils
	{
		public const string SDKClassName = "a.a.B";
		public const string AdsClassName = "a.a.AdConfig";
		public const string AdsListenerClassName = "a.a.AdsListener";
		public const string SDKListenerClassName = "a.a.RequestListener";
		public const string AdSettingClassName = "com.facebook.ads.AdSettings";
		public const string UnityActivityClassName = "com.unity3d.player.UnityPlayer";
	}
}
