using UnityEngine;
using SDK.Common;

namespace SDK.Android
{
	/// <summary>
	/// Ad listener.
	/// </summary>
	internal class AdListener : AndroidJavaProxy {
		/// <summary>
		/// Java calls the methods below by name through this proxy. Their names and parameter
		/// counts must match the Java interface.
		/// </summary>
		private IAdListener listener;
		/// <summary>
		/// Initializes a new instance of the <see cref="SDK.Android.AdListener"/> class.
		/// </summary>
		/// <param name="listener">Listener.</param>
		internal AdListener(IAdListener listener) : base(Utils.AdsListenerClassName) { 
			this.listener = listener;
		}
		/// <summary>
		/// Raises the loaded event.
		/// </summary>
		/// <param name="param">Parameter.</param>
		void onLoaded(string param){
			// Forwards unchanged to the C# listener, which here is an InterstitialAdControl.
			listener.onLoaded(param);
		}
		/// <summary>
		/// Raises the error event.
		/// </summary>
		/// <param name="param">Parameter.</param>
		/// <param name="error">Error.</param>
		void onError(string param, string error){
			// Both strings come from the Java side as they are. Null handling is left to the
			// handlers.
			listener.onError(param, error);
		}
		/// <summary>
		/// Raises the dismissed event.
		/// </summary>
		/// <param name="param">Parameter.</param>
		void onDismissed(string param){
			// Forwards the dismissal with its placement name.
			listener.onDismissed(param);
		}
	}
}
