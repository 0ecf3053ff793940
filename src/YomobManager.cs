using UnityEngine;

/// <summary>
/// Starts the ad SDK and routes its callbacks; a completed ad is passed to every entry in
/// YomobAds_Arr, and the one that holds a reward action runs it.
/// </summary>
public class YomobManager : MonoBehaviour {
    public string GameID;

    public AdsClass[] YomobAds_Arr;


    public void Start() {
        print("Yomob初始化:" + GameID);
        // The SDK must be initialized with the game id before any preload or show call.
        Together.TGSDK.Initialize(GameID);

        // AddEvent assigns the callbacks, then starts loading.
        AddEvent();
    }


    public void AddEvent() {
        // Each ad class is initialized only after a successful preload, so buttons stay inactive
        // until an ad can load.
        Together.TGSDK.PreloadAdSuccessCallback = (msg) => {
            
            // 注入初始化函數給各Class
            for (int i=0; i<YomobAds_Arr.Length; i++) YomobAds_Arr[i].Init();

            print("Yomob初始化完成");
        };

        Together.TGSDK.PreloadAdFailedCallback = (msg) => { 
            print("Yomob初始化失敗");
        };
        Together.TGSDK.CPAdLoadedCallback = (msg) => { 
            print("Yomob橫幅載入"); 
        };


        Together.TGSDK.VideoAdLoadedCallback = (msg) => { 
            print("Yomob影片載入"); 
        };

        Together.TGSDK.AdShowSuccessCallback = (msg) => { 
            print("Yomob影片顯示成功"); 
        };

        Together.TGSDK.AdShowFailedCallback = (msg) => { 
            print("Yomob影片顯示失敗"); 
        };

        Together.TGSDK.AdCompleteCallback = (msg) => { 
            print("Yomob影片顯示完成"); 
            for (int i=0; i<YomobAds_Arr.Length; i++) YomobAds_Arr[i].GetRewarded(); // 發獎
        };

        Together.TGSDK.AdCloseCallback = (msg) => { 
            print("Yomob影片關閉"); 
        };


        Together.TGSDK.AdClickCallback = (msg) => { 
            print("Yomob影片點擊"); 
        };

        Together.TGSDK.AdRewardSuccessCallback = (msg) => { 
            print("Yomob獎勵發送成功"); 
        };

        Together.TGSDK.AdRewardFailedCallback = (msg) => { 
            print("Yomob獎勵發送失敗"); 
        };

        // Banner部分

        Together.TGSDK.BannerLoadedCallback = (scene,ad) => {  
            print("Yomob橫幅載入成功"); 
        };

        Together.TGSDK.BannerFailedCallback = (scene,ad,err) => { 
            print("Yomob橫幅載入失敗"); 
        };

        Together.TGSDK.BannerClickCallback = (scene,ad) => { 
            print("Yomob橫幅載入點擊"); 
        };

        Together.TGSDK.BannerCloseCallback = (scene,ad) => {  
            print("Yomob橫幅載入關閉"); 
        };


        // 開始載入，TG_SDK沒有自動載入; the one preload request, made after the callbacks are in place.
        Together.TGSDK.PreloadAd();
    }


}
