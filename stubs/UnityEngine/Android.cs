// Stand-in for Unity's Android bridge (AndroidJavaClass, AndroidJavaObject) and for the game's Android
// side behind it. Its AppLovin ads are a plain stand-in: a show writes a line, and the answers go back as
// UnitySendMessage sends them, to the kept object "GameControl" that holds ADControl. Nothing here ever
// answers a purchase: InappPurchSuccess is never sent.
namespace UnityEngine
{
    public class AndroidJavaObject
    {
        public T GetStatic<T>(string fieldName) => (T)(object)new AndroidJavaObject();

        public void Call(string methodName, params object[] args)
        {
            switch (methodName)
            {
                case "showAppLovinInterstitial":
                    if (AdFill.AppLovin)
                    {
                        AdFill.Show("AppLovin", "interstitial", "");
                    }
                    else
                    {
                        SendMessage("applovinInterstitialFail");
                    }
                    break;
                case "showApplovinRewardvideo":
                    if (AdFill.AppLovin)
                    {
                        AdFill.Show("AppLovin", "rewarded", "");
                        SendMessage("applovinRewardVideoSuccess");
                    }
                    else
                    {
                        SendMessage("applovinRewardVideoFail");
                    }
                    break;
                default:
                    Debug.Log("android: " + methodName);
                    break;
            }
        }

        static void SendMessage(string method) => GameObject.Find("GameControl")?.SendMessage(method, "");
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) { }
    }
}
