/*
 * Initializes several ad SDKs, keeps banner, interstitial and rewarded-video ads loaded, and shows
 * them through fallback chains. Interstitials go from showInterstitial to Presage, then to
 * AppLovin through the Android activity, and AppLovin failures reported through
 * applovinInterstitialFail rotate among Facebook, Mintegral and AdMob. Rewarded videos go from
 * Presage to AppLovin, and AppLovin failures lead to Facebook and then Mintegral. Every reward
 * path ends in VideoCompletedSuccess, which advances the saved level and loads the OOPS scene.
 * Most show methods reload their own network right after a show attempt, so the next call either
 * finds a fresh ad or falls through.
 */
using AudienceNetwork;
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using GoogleMobileAds.Api;
using Facebook.Unity;
using PresageLib;

public class ADControl : MonoBehaviour
{


    /// <summary>
    /// Set in Start, so it stays null until this component's first frame begins; GameOver reaches
    /// the rewarded-video chain through it.
    /// </summary>
    public static ADControl _getinstance;

    //Facebook
    private AudienceNetwork.InterstitialAd interstitialAdFB;

    

    /// <summary>
    /// Replaced by a new object on every loadAdmobIntertitial call, so only the newest AdMob load
    /// is ever checked or shown.
    /// </summary>
    private GoogleMobileAds.Api.InterstitialAd interstitialADMOB;
    /// <summary>
    /// True only between the Facebook interstitial's load callback and the next show or failed
    /// load; while it is false, showFacebookintertitial falls back to AdMob.
    /// </summary>
    private bool fbisLoaded;

    /// <summary>
    /// Seconds since the last banner swap; Update resets it to zero once it reaches 180.
    /// </summary>
    float bannerAdTime = 0;
    /// <summary>
    /// Holds the AdMob banner while bannerSwitch is true; Update destroys it and sets it to null
    /// when it swaps to the Facebook banner.
    /// </summary>
    BannerView bannerView;


    /// <summary>
    /// Holds the Facebook banner while bannerSwitch is false; Update disposes it before creating
    /// the next AdMob banner.
    /// </summary>
    AudienceNetwork.AdView adView;
    
    PresageOptinVideo presageOptinVideo;
    private string presageInterstitialId = String.Empty;
    private string presageVideoId = String.Empty;

    int PRVID = 0;//Presage RewardVideo ID:0-2   
    int PRI = 0;//Presage Interstiatal ID :0-2

    /// <summary>
    /// True while the AdMob banner is up, which is the state Start leaves after admobBanner; Update
    /// flips it on each swap.
    /// </summary>
    bool bannerSwitch = true;

    string mvinterUnitid = "YOUR_MINTEGRAL_INTERSTITIAL_UNIT_ID";
    string mvVideoUnitid = "YOUR_MINTEGRAL_VIDEO_UNIT_ID";

    /// <summary>
    /// Cycles through 1 to 3 in applovinInterstitialFail to pick the next fallback network, then
    /// resets to 0.
    /// </summary>
    int adnum;//插屏广告加载次数

    private void Awake()
    {



        // Activation waits for initialization: it runs immediately when the SDK is already
        // initialized, and otherwise inside the FB.Init completion callback.
        if (FB.IsInitialized)
        {
            print("IsInitialized");
            FB.ActivateApp();


        }
        else
        {

            //Handle FB.Init
            print("Init");
            FB.Init(() =>
            {
                FB.ActivateApp();
            });
           
        }


        // Presage and Mintegral are initialized only on Android; the Presage load methods also
        // build their ad objects only on Android.
        if (Application.platform == RuntimePlatform.Android)
        {
            // Initialize the plugin manager, beginning Presage SDK configuration and setup of promotion.
            Presage.Initialize("YOUR_PRESAGE_API_KEY");//Presage Init
            Mintegral.initMTGSDK("YOUR_MINTEGRAL_APP_ID", "YOUR_MINTEGRAL_API_KEY");
        }

        MobileAds.Initialize("YOUR_ADMOB_APP_ID");
    }
    // Start is called before the first frame update
    void Start()
    {
        _getinstance = this;

        // The rewarded unit is registered with the Mintegral plugin here, before loadMVVideo
        // further down requests an ad for it.
        string[] videoUnitIds = { mvVideoUnitid };
        Mintegral.loadRewardedVideoPluginsForAdUnits(videoUnitIds);

       
        // Each network is loaded once up front so the first show call can find a ready ad; later
        // loads happen inside the show methods.
        LoadIntersititial();
        loadPresageInterstitial();
        loadPresageVideo();


        LoadRewardedVideoFB();


        admobBanner();
        loadMVVideo();

        // A failed Mintegral interstitial show falls back to AdMob, while the rewarded video's
        // closed event is the one wired to the reward.
        MintegralManager.onInterstitialLoadedEvent += onInterstitialLoadedEvent;
        MintegralManager.onInterstitialFailedEvent += onInterstitialFailedEvent;
        MintegralManager.onInterstitialShownFailedEvent += onInterstitialShownFailedEvent;

        MintegralManager.onRewardedVideoShownFailedEvent += (obj) => { print("onRewardedVideoShownFailedEvent"); };
        MintegralManager.onRewardedVideoFailedEvent += (obj) => { print("onRewardedVideoFailedEvent"); };
        MintegralManager.onRewardedVideoClosedEvent += (obj) => {
            VideoCompletedSuccess();
        };
    }

    // Update is called once per frame
    void Update()
    {
        // Example: starting at 0, the first swap at 180 s removes the AdMob banner and shows a
        // Facebook one; at 360 s the Facebook view is disposed and a new AdMob banner loads.
        bannerAdTime += Time.deltaTime;
        if (bannerAdTime >= 180f)
        {
            if (bannerSwitch)
            {
                bannerView.Destroy();
                bannerView = null;
                facebookBanner();
            }
            else
            {
                adView.Dispose();
                admobBanner();
            }
            bannerSwitch = !bannerSwitch;
            bannerAdTime = 0;
        }
    }
    void admobBanner()
    {

        // Each call creates a new BannerView, so Update destroys the previous one before calling
        // this again.
        bannerView = new BannerView("YOUR_ADMOB_BANNER_ID", GoogleMobileAds.Api.AdSize.Banner, GoogleMobileAds.Api.AdPosition.Bottom);

        AdRequest request = new AdRequest.Builder().Build();

        bannerView.LoadAd(request);
    }

    void facebookBanner()
    {
       adView = new AudienceNetwork.AdView("YOUR_FB_BANNER_PLACEMENT_ID", AudienceNetwork.AdSize.BANNER_HEIGHT_50);

        // The banner stays hidden until AdViewDidLoad shows it at the bottom; on a load failure
        // only a log line is written and nothing is shown until the next swap.
        adView.Register(this.gameObject);

        // Set delegates to get notified on changes or when the user interacts with the ad.
        adView.AdViewDidLoad = (delegate ()
        {
            Debug.Log("Ad view loaded.");
            adView.Show(AudienceNetwork.AdPosition.BOTTOM);
        });
        adView.AdViewDidFailWithError = delegate (string error)
        {
            Debug.Log("Ad view failed to load with error: " + error);
        };
        adView.AdViewWillLogImpression = delegate ()
        {
            Debug.Log("Ad view logged impression.");
        };
        adView.AdViewDidClick = delegate ()
        {
            Debug.Log("Ad view clicked.");
        };
        adView.LoadAd();
    }

    //加载插屏广告
    public void LoadIntersititial()
    {
        // Starts loads for the Facebook, AdMob and Mintegral interstitials; Presage interstitials
        // load separately through loadPresageInterstitial.
        loadFacebookintertitial();
        loadAdmobIntertitial();
        loadMVinterstitial();
    }

   void  loadMVinterstitial(){

        // MTGInterstitialInfo is a struct filled in place; the unit is registered with the plugin
        // and requested on every call, including each reload after a show.
        MTGInterstitialInfo info;
        info.adUnitId = mvinterUnitid;
        info.adCategory = MTGAdCategory.MTGAD_CATEGORY_ALL;

        MTGInterstitialInfo[] interstitialInfos = { info };
        Mintegral.loadInterstitialPluginsForAdUnits(interstitialInfos);

        Mintegral.requestInterstitialAd(mvinterUnitid);
    }

    void showMVinterstitial() 
    {
        // Shows without a readiness check and then requests the next ad; a show failure arrives as
        // onInterstitialShownFailedEvent, which hands off to AdMob.
        Mintegral.showInterstitialAd(mvinterUnitid);

        loadMVinterstitial();
    }

    void loadMVVideo()
    {
        Mintegral.requestRewardedVideo(mvVideoUnitid);
    }

    void showMVVideo()
    {
        // When no video is ready, nothing is shown and no reward follows, but a new request is
        // still made.
        if (Mintegral.isVideoReadyToPlay(mvVideoUnitid))
        {
            Mintegral.showRewardedVideo(mvVideoUnitid, "1", string.Empty);
        }
        loadMVVideo();
    }

    void onInterstitialLoadedEvent()
    {
    }


    void onInterstitialFailedEvent(string errorMsg)
    {
    }

    void onInterstitialShownFailedEvent(string adUnitId)
    {
        print("onInterstitialShownFailedEvent");
        showAdmobIntertitial();
    }

    //Presage
    void loadPresageVideo()
    {
            // Example: the first call moves PRVID from 0 to 1 and picks the first id; the third
            // call moves it to 3, picks the third id and resets it to 0, so the fourth picks the
            // first again. The id advances on every platform, but an ad object is built only on
            // Android.
            PRVID++;
            switch (PRVID)
            {
                case 1:
                    presageVideoId = "YOUR_PRESAGE_VIDEO_ID_1";
                    break;
                case 2:
                    presageVideoId = "YOUR_PRESAGE_VIDEO_ID_2";
                    break;
                case 3:
                    presageVideoId = "YOUR_PRESAGE_VIDEO_ID_3";
                    PRVID = 0;
                    break;
            }

        if (Application.platform == RuntimePlatform.Android)
        {
            // Initialize video optin widget
            presageOptinVideo = new PresageOptinVideo(presageVideoId);


        // A new PresageOptinVideo replaces the previous one on each call, with a new callback
        // object that grants the reward through OnAdRewarded.
        presageOptinVideo.SetPresageOptinVideoCallback(new PresageOptinVideoImpl());
        presageOptinVideo.Load();
        }
       
    }
    private void showpresageVideo()
    {
    
        if (Application.platform == RuntimePlatform.Android)
        {
            // If the Presage video is not loaded, the request goes to AppLovin through the Android
            // activity; applovinRewardVideoSuccess and applovinRewardVideoFail are the entry
            // points that continue this chain.
            if (presageOptinVideo.IsLoaded())
            {
                presageOptinVideo.Show();
            }
            else
            {
                showApplovinRewardvideo();
            }
            // Presage reloads with the next placement id whether or not anything was shown.
            loadPresageVideo();
        }
        
    }
    
    private void loadPresageInterstitial()
    {
            // Cycles 1, 2, 3, 0 in the same way as PRVID in loadPresageVideo, so consecutive loads
            // rotate through three interstitial placement ids.
            PRI++;
            switch (PRI)
            {
                case 1:
                    presageInterstitialId = "YOUR_PRESAGE_INTERSTITIAL_ID_1";
                    break;
                case 2:
                    presageInterstitialId = "YOUR_PRESAGE_INTERSTITIAL_ID_2";
                    break;
                case 3:
                    presageInterstitialId = "YOUR_PRESAGE_INTERSTITIAL_ID_3";
                    PRI = 0;
                    break;
            }

        if (Application.platform == RuntimePlatform.Android)
        {
            // Replaces the previous interstitial object, so the show methods only ever check the
            // newest Presage load.
            presageInterstitial = new PresageInterstitial(presageInterstitialId);


        presageInterstitial.SetPresageInterstitialCallback(new InterstitialCallback());
        presageInterstitial.Load();
        }
        
    }
    /// <summary>
    /// Null until loadPresageInterstitial runs on Android; both show methods check it for null
    /// before use.
    /// </summary>
    PresageInterstitial presageInterstitial;
    public void showPresageInterstital()//show pressage
    {
        

        if (Application.platform == RuntimePlatform.Android)
        {
            // When the object is null, nothing is shown and AppLovin is not tried; when it exists
            // but is not loaded, AppLovin takes over.
            if (presageInterstitial != null)
            {
                if (presageInterstitial.IsLoaded())
                {
                    presageInterstitial.Show();
                }
                else
                {
                    showAppLovinInterstitial();
                }

                
            }
        }
            
        // The reload runs on every platform; off Android it only advances the placement id.
        loadPresageInterstitial();
        
    }



    /// <summary>
    /// Unlike showInterstitial, this respects the NOADS purchase flag and has no fallback: when
    /// Presage has nothing loaded, no ad is shown.
    /// </summary>
    public void onlyPresage()
    {
        // The value 1 is written by InappPurchSuccess; GetInt returns 0 for a missing key, so ads
        // show by default.
        if (PlayerPrefs.GetInt("NOADS") == 1)
        {
            return;
        }
        if (presageInterstitial != null)
        {
            if (presageInterstitial.IsLoaded())
            {
                presageInterstitial.Show();
            }
        }
        
        loadPresageInterstitial();
    }
    //Facebook play inters
    private void loadFacebookintertitial()
    {
        // Every call creates a new Facebook interstitial and overwrites the previous reference;
        // fbisLoaded then tracks only this newest ad through the callbacks.
        interstitialAdFB = new AudienceNetwork.InterstitialAd("YOUR_FB_INTERSTITIAL_PLACEMENT_ID");
        interstitialAdFB.Register(this.gameObject);

        // Set delegates to get notified on changes or when the user interacts with the ad.
        interstitialAdFB.InterstitialAdDidLoad = (delegate ()
        {
            Debug.Log("Interstitial ad loaded.");
            fbisLoaded = true;

        });
        interstitialAdFB.InterstitialAdDidFailWithError = delegate (string error)
        {
            Debug.Log("Interstitial ad failed to load with error: " + error);
            fbisLoaded = false;

        };


        // Initiate the request to load the ad.
        interstitialAdFB.LoadAd();
    }



    void showFacebookintertitial()
    {
        print("showFacebookintertitial");
        if (fbisLoaded)
        {
            // The flag is cleared at once, so a second call made before the reload completes falls
            // through to AdMob rather than calling Show on this spent ad.
            interstitialAdFB.Show();
            fbisLoaded = false;
        }
        else
        {
            showAdmobIntertitial();
        }
        loadFacebookintertitial();
    }

    //Admob Inters
    public void loadAdmobIntertitial()
    {
        print("loadAdmobIntertitial");
         // Runs at startup and after every showAdmobIntertitial call, whether or not that call
         // showed anything.
         interstitialADMOB = new GoogleMobileAds.Api.InterstitialAd("YOUR_ADMOB_INTERSTITIAL_ID");
         
         AdRequest request = new AdRequest.Builder().Build();
         interstitialADMOB.LoadAd(request);
 
    }
    
    public void showAdmobIntertitial()
    {
        // When AdMob is not loaded, the interstitial chain ends here and nothing is shown.
        if (interstitialADMOB.IsLoaded())
        {
            print("showAdmobIntertitial");
            interstitialADMOB.Show();
        }
        loadAdmobIntertitial();
    }



    /// <summary>
    /// Entry point for interstitials; all selection and fallback starts at Presage.
    /// </summary>
    public void showInterstitial()
    {
        showPresageInterstital();
    }

    /// <summary>
    /// Entry point for rewarded videos, called from GameOver.Video; the chain starts at Presage.
    /// </summary>
    public void showVideo()
    {
        print("Video");
        showpresageVideo();

    }
    //Facebook rewardvideo
    private AudienceNetwork.RewardedVideoAd rewardedVideoAdFB;


    /// <summary>
    /// Set by the Facebook rewarded video's load callback and cleared right after Show.
    /// </summary>
    private bool fbVideoIsLoaded;
    public void LoadRewardedVideoFB()
    {
        //视频回调 Facebook
        rewardedVideoAdFB = new AudienceNetwork.RewardedVideoAd("YOUR_FB_REWARDED_PLACEMENT_ID");
        rewardedVideoAdFB.Register(this.gameObject);

        // Set delegates to get notified on changes or when the user interacts with the ad.
        rewardedVideoAdFB.RewardedVideoAdDidLoad = (delegate ()
        {
            Debug.Log("RewardedVideo ad loaded.");
            fbVideoIsLoaded = true;


        });
        rewardedVideoAdFB.RewardedVideoAdDidFailWithError = delegate (string error)
        {
            Debug.Log("RewardedVideo ad failed to load with error: " + error);
        };
        rewardedVideoAdFB.RewardedVideoAdWillLogImpression = delegate ()
        {
            Debug.Log("RewardedVideo ad logged impression.");
        };
        rewardedVideoAdFB.RewardedVideoAdDidClick = delegate ()
        {
            Debug.Log("RewardedVideo ad clicked.");
        };
        rewardedVideoAdFB.RewardedVideoAdComplete = delegate ()
        {
            Debug.Log("RewardedVideo ad RewardedVideoAdComplete.");
            // Finishing a Facebook rewarded video grants the reward, which changes scene.
            VideoCompletedSuccess();

        };
       

        // Initiate the request to load the ad.
        rewardedVideoAdFB.LoadAd();
    }
  
    public void ShowRewardedVideoFB()
    {
        // When Facebook has no video ready, the request falls to Mintegral; a new Facebook video
        // is requested either way.
        if (fbVideoIsLoaded)
        {
            rewardedVideoAdFB.Show();
            fbVideoIsLoaded = false;
        }
        else {
            showMVVideo();
        }
        
        LoadRewardedVideoFB();
    }


    //观看视频广告成功
    static void VideoCompletedSuccess()
    {
        //跳过当前关，进入下一关
        GameControl.getIntance.setLevel(GameControl.getIntance.getLevel() + 1);

        // Static so that the nested Presage callback class can call it without an ADControl
        // reference. Example: with stored level 7, the stored level becomes 8 and clckLevel 8; at
        // 126, setLevel ignores 127, so the same level reloads.
        GameControl.getIntance.setClickLevel(GameControl.getIntance.getLevel());
        GameControl.getIntance.setGameMode(GameMode.gameplaying);

        SceneManager.LoadScene("OOPS");
    }

    private void showExit() {
        if (Application.platform == RuntimePlatform.Android)
        {
            // Looks up Unity's current Android activity and calls its showExit method through JNI;
            // on other platforms nothing happens.
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            jo.Call("showExit");
        }
    }

    private void showAppLovinInterstitial()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            // Calls the activity's showAppLovinInterstitial method through JNI, only on Android;
            // what follows is reported back through applovinInterstitialFail.
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            jo.Call("showAppLovinInterstitial");
        }
    }
    private void showApplovinRewardvideo()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            jo.Call("showApplovinRewardvideo");
        }
    }

    /// <summary>
    /// Takes a string it ignores. Example: the first failure shows Facebook, the second Mintegral,
    /// and the third AdMob, resetting adnum to 0, so the fourth starts again at Facebook; Facebook
    /// itself falls back to AdMob when it has nothing loaded.
    /// </summary>
    public void applovinInterstitialFail(string str)
    {


        adnum++;

        switch (adnum)
        {
            case 1:
                showFacebookintertitial();
                break;
            case 2:
                showMVinterstitial();//show International Media interstitial
                break;
            case 3:
                showAdmobIntertitial();
                adnum = 0;
                break;
        }

    }
    /// <summary>
    /// Both AppLovin handlers ignore their string argument; success grants the reward, and failure
    /// moves on to the Facebook and Mintegral videos.
    /// </summary>
    public void applovinRewardVideoSuccess(string str)
    {
        VideoCompletedSuccess();
    }
    public void applovinRewardVideoFail(string str)
    {
      ShowRewardedVideoFB();
    }

    public void googlePay(string id)
    {
    }

    public void InappPurchSuccess(string id)
    {
        // Only the no-ads product id sets anything, and other ids are ignored; within this class,
        // only onlyPresage reads the flag.
        switch (id)
        {
            case "com.lanberel.oaotwo.noad":
                PlayerPrefs.SetInt("NOADS", 1);
                break;
        }
    }


    /// <summary>
    /// Only OnAdRewarded does more than log: it grants the reward through VideoCompletedSuccess,
    /// which changes scene.
    /// </summary>
    public class PresageOptinVideoImpl : PresageOptinVideo.PresageOptinVideoCallback
    {
        public void OnAdAvailable()
        {
        }

        public void OnAdNotAvailable()
        {
            print("video OnAdNotAvailable");
        }

        public void OnAdNotLoaded()
        {
            Debug.Log("[Ogury] optin video ad not loaded");
        }

        public void OnAdLoaded()
        {
        }

        public void OnAdClosed()
        {
        }

        public void OnAdError(int code)
        {
            print("video OnAdError");
        }

        public void OnAdDisplayed()
        {
        }

        public void OnAdRewarded(PresageOptinVideo.RewardItem rewardItem)
        {
            VideoCompletedSuccess();
        }
    }

    /// <summary>
    /// These callbacks only log or do nothing; the show methods poll IsLoaded instead of relying on
    /// these events.
    /// </summary>
    public class InterstitialCallback : PresageInterstitial.PresageInterstitialCallback
    {
        public void OnAdAvailable()
        {
        }

        public void OnAdNotAvailable()
        {
        }

        public void OnAdLoaded()
        {
        }

        public void OnAdNotLoaded()
        {
            Debug.Log("no interstitial loaded");
        }

        public void OnAdClosed()
        {
        }

        public void OnAdError(int code)
        {
        }

        public void OnAdDisplayed()
        {
        }
    }
}
