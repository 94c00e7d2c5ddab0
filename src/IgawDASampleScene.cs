using System;
using UnityEngine;
using LitJson;
using IgawDisplayAd.Banner;
using IgawDisplayAd.Interstitial;
using IgawDisplayAd.PopupAd;
using IgawDisplayAd.NativeAd;
using IgawDisplayAd.Common;

/// <summary>
/// Keeps one object per ad type. Each is created once in makeTestView and driven by the test
/// buttons drawn in OnGUI.
/// </summary>
public class IgawDASampleScene : MonoBehaviour {
	
	// Banner 광고 객체
	private Banner bannerAd = null;

	// Interstitial 광고 객체
	private Interstitial interstitialAd = null;

	// Popup 광고 객체
	private PopupAd popupAd = null;

	// Native 광고 객체
	private NativeAd nativeAd = null;
	
	// Banner 광고 출력 버튼 좌표
	private Rect rectangle_1 = new Rect (110, 10, 200, 200);
	
	// Interstitial 광고 출력 버튼 좌표
	private Rect rectangle_2 = new Rect (420, 10, 200, 200);
	
	// Popup 광고 출력 버튼 좌표
	private Rect rectangle_3 = new Rect (110, 320, 200, 200);
	
	// Ending 광고 출력 버튼 좌표
	private Rect rectangle_4 = new Rect (420, 320, 200, 200);

	// Native 광고 출력 버튼 좌표
	private Rect rectangle_5 = new Rect (110, 630, 200, 200);
	
	// Native 광고 Click 버튼 좌표
	private Rect rectangle_6 = new Rect (420, 630, 200, 200);
	
	// 배너 광고용 스팟 키
	private string BANNER_SPOTKEY = "YOUR_BANNER_SPOTKEY";
	
	// 전면 광고용 스팟 키
	private string INTERSTITIAL_SPOTKEY = "YOUR_INTERSTITIAL_SPOTKEY";
	
	// 팝업 광고용 스팟 키
	private string POPUP_SPOTKEY = "YOUR_POPUP_SPOTKEY";

	// 엔딩 광고용 스팟 키
	private string ENDING_SPOTKEY = "YOUR_ENDING_SPOTKEY";
	
	// 네이티브 광고용 스팟 키
	private string NATIVE_SPOTKEY = "YOUR_NATIVE_SPOTKEY";
	
	// Use this for initialization
	void Awake () {
		Debug.Log("Awake");
		// This object survives scene loads, so OnDestroy, which shuts the whole plugin down, runs
		// only when it is destroyed directly or the app quits.
		DontDestroyOnLoad(transform.gameObject);
	}
	
	// Use this for initialization
	void Start () {
		Debug.Log("Start");

		// 광고 초기화
		IgawDisplayAd.IgawDisplayAdPlugin.init(true, true);
		
		// 테스트 버튼 셋업
		makeTestView();
	}
	
	void OnDisable() {
		Debug.Log("OnDisable");
	}
	
	/// <summary>
	/// Each ad is created only while its field is null, so calling this again makes no second
	/// object and does not add its handlers twice. It runs in Start after the plugin init call.
	/// </summary>
	private void makeTestView(){
		
		if(bannerAd == null) {
			
			// The banner is anchored to the bottom of the screen.
			bannerAd = new Banner(BANNER_SPOTKEY, Banner.GRAVITY_BOTTOM);
			
			// 배너광고 로드 성공 이벤트
			bannerAd.OnBannerAdReceiveSuccess += OnBannerAdReceiveSuccess;
			
			// 배너광고 로드 실패 이벤트
			bannerAd.OnBannerAdReceiveFailed += OnBannerAdReceiveFailed;
		}

		if(interstitialAd == null) {
			interstitialAd = new Interstitial(INTERSTITIAL_SPOTKEY);

			// 전면광고 로드 성공 이벤트
			interstitialAd.OnInterstitialReceiveSuccess += OnInterstitialReceiveSuccess;
			
			// 전면광고 로드 실패 이벤트
			interstitialAd.OnInterstitialReceiveFailed += OnInterstitialReceiveFailed;
			
			// 전면광고 닫힘 이벤트
			interstitialAd.OnInterstitialClosed += OnInterstitialClosed;
		}
		
		if(popupAd == null) {
			popupAd = new PopupAd(POPUP_SPOTKEY);
			
			// 팝업광고 로드 성공 이벤트
			popupAd.OnPopupAdReceiveSuccess += OnPopupAdReceiveSuccess;
			
			// 팝업광고 로드 실패 이벤트
			popupAd.OnPopupAdReceiveFailed += OnPopupAdReceiveFailed;
			
			// 팝업광고 닫힘 이벤트
			popupAd.OnPopupAdClosed += OnPopupAdClosed;
		}
		
		if(nativeAd == null) {
			nativeAd = new NativeAd(NATIVE_SPOTKEY);
			nativeAd.OnNativeAdRequestSucceeded += OnNativeAdRequestSucceeded;
			nativeAd.OnNativeAdRequestFailed += OnNativeAdRequestFailed;
		}

		// This replaces any listener set on the plugin before, rather than adding one.
		IgawDisplayAd.IgawDisplayAdPlugin.OnBtnClickListener = mOnBtnClickListener;
	}
	
	/// <summary>
	/// GUI.Button returns true only for the click event, so each press triggers one call even
	/// though OnGUI can run several times a frame.
	/// </summary>
	void OnGUI() {
		// Interstitial 버튼
		if(GUI.Button(rectangle_2, "showInterstitial")) {
			if(interstitialAd != null) {
				interstitialAd.showInterstitialAd();
			}
		}
		
		// Banner 버튼
		if(GUI.Button(rectangle_1, "showBanner")) {
			if(bannerAd != null) {
				bannerAd.startBannerAd();
			}
		}

		// Popup 버튼
		if(GUI.Button(rectangle_3, "showPopupAd")) {
			if(popupAd != null) {
				popupAd.showPopupAd();
			}
		}
		
		// Ending 광고 버튼
		if(GUI.Button(rectangle_4, "LoadEndingAd")) {
			// Loading is separate from showing. Update shows the ending ad for the same spot key
			// when Escape is pressed.
			IgawDisplayAd.IgawDisplayAdPlugin.loadEndingAd(ENDING_SPOTKEY);
		}

		// Native 버튼
		if(GUI.Button(rectangle_5, "LoadNativeAd")) {
			if(nativeAd != null) {
				nativeAd.loadAd();
			}
		}
		
		// Native Action 버튼
		if(GUI.Button(rectangle_6, "ClickNativeAd")) {
			if(nativeAd != null) {
				nativeAd.clickAction();
			}
		}
	}
	
	/// <summary>
	/// Resuming calls startBannerAd, the same call the showBanner button makes.
	/// </summary>
	void OnApplicationPause(bool pauseStatus) {
		Debug.Log ("OnApplicationPause > pauseStatus : " + pauseStatus);
		if(pauseStatus) {
			if(bannerAd != null) {
				bannerAd.pauseBannerAd();
			}				
		} else {
			if(bannerAd != null) {
				bannerAd.startBannerAd();
			}	
		}
	}
	
	void Update () {
		// 백버튼 클릭시 APP 종료 광고
		if (Input.GetKeyDown(KeyCode.Escape) ) {
			// On Android the back key is reported as KeyCode.Escape.
			IgawDisplayAd.IgawDisplayAdPlugin.showEndingAd(ENDING_SPOTKEY);
		}
	}
	
	/// <summary>
	/// Every handler added in makeTestView is removed here. Only the banner and native ad are
	/// released before the plugin itself is destroyed.
	/// </summary>
	void OnDestroy () {
		if(bannerAd != null){
			// 배너광고 로드 성공 이벤트
			bannerAd.OnBannerAdReceiveSuccess -= OnBannerAdReceiveSuccess;
			
			// 배너광고 로드 실패 이벤트
			bannerAd.OnBannerAdReceiveFailed -= OnBannerAdReceiveFailed;

			// 배너 해제
			bannerAd.stopBannerAd();
		}

		if(interstitialAd != null){
			// 전면광고 로드 성공 이벤트
			interstitialAd.OnInterstitialReceiveSuccess -= OnInterstitialReceiveSuccess;
			
			// 전면광고 로드 실패 이벤트
			interstitialAd.OnInterstitialReceiveFailed -= OnInterstitialReceiveFailed;
			
			// 전면광고 닫힘 이벤트
			interstitialAd.OnInterstitialClosed -= OnInterstitialClosed;
		}

		if(popupAd != null){
			// 팝업광고 로드 성공 이벤트
			popupAd.OnPopupAdReceiveSuccess -= OnPopupAdReceiveSuccess;
			
			// 팝업광고 로드 실패 이벤트
			popupAd.OnPopupAdReceiveFailed -= OnPopupAdReceiveFailed;
			
			// 팝업광고 닫힘 이벤트
			popupAd.OnPopupAdClosed -= OnPopupAdClosed;
		}
		
		if(nativeAd != null){
			// 네이티브 광고 로드 성공 이벤트
			nativeAd.OnNativeAdRequestSucceeded -= OnNativeAdRequestSucceeded;
			
			// 네이티브 광고 로드 실패 이벤트
			nativeAd.OnNativeAdRequestFailed -= OnNativeAdRequestFailed;
			
			nativeAd.destroyAd();
		}
		
		// This runs last, after every ad has dropped its handlers.
		IgawDisplayAd.IgawDisplayAdPlugin.destroy();
	}

	public void OnBannerAdReceiveSuccess(object sender, EventArgs args)
	{
		Debug.Log("OnBannerAdReceiveSuccess event received.");
	}
	
	public void OnBannerAdReceiveFailed(object sender, ErrorResult errorResult)
	{
		Debug.Log("OnBannerAdReceiveFailed event received. > errorCode : " + errorResult.errorCode + ", erroMessage : " + errorResult.errorMessage);
	}

	public void OnInterstitialReceiveSuccess(object sender, EventArgs args)
	{
		Debug.Log("OnInterstitialReceiveSuccess event received.");
	}

	public void OnInterstitialReceiveFailed(object sender, ErrorResult errorResult)
	{
		Debug.Log("OnInterstitialReceiveFailed event received. > errorCode : " + errorResult.errorCode + ", erroMessage : " + errorResult.errorMessage);
	}
	
	public void OnInterstitialClosed(object sender, EventArgs args)
	{
		Debug.Log("OnInterstitialClosed event received.");
	}

	public void OnPopupAdReceiveSuccess(object sender, EventArgs args)
	{
		Debug.Log("OnPopupAdReceiveSuccess event received.");
	}

	public void OnPopupAdReceiveFailed(object sender, ErrorResult errorResult)
	{
		Debug.Log("OnPopupAdReceiveFailed event received. > errorCode : " + errorResult.errorCode + ", erroMessage : " + errorResult.errorMessage);
	}
	
	public void OnPopupAdClosed(object sender, EventArgs args)
	{
		Debug.Log("OnPopupAdClosed event received.");
	}
	
	/// <summary>
	/// This is set as the plugin's OnBtnClickListener; the flag is only logged.
	/// </summary>
	public void mOnBtnClickListener(bool finish)
	{
		Debug.Log("mOnBtnClickListener event received : " + finish);
	}
	
	/// <summary>
	/// An impression is reported as soon as a native ad loads. A click is reported only from the
	/// ClickNativeAd button.
	/// </summary>
	public void OnNativeAdRequestSucceeded(object sender, NativeAdModel nativeModel)
	{	
		if(nativeAd != null){
			nativeAd.impressionAction();
		}
	}
	
	public void OnNativeAdRequestFailed(object sender, ErrorResult errorResult)
	{	
		Debug.Log("OnNativeAdRequestFailed event received. > errorCode : " + errorResult.errorCode + ", erroMessage : " + errorResult.errorMessage);		
	}
}
