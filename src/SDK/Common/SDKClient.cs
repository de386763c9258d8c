/*
 * Internal interface to start the SDK, exit the app and pass a test string.
 */
using UnityEngine;
using SDK.Common;

namespace SDK.Common {
    interface SDKClient {
        void startSDK();
        void exitApp();
        void showTest(string str);
    }
}
