/*
 * Keeps one persistent Google Mobile Ads interstitial loaded and shows it on request. Awake keeps
 * the first controller alive across scene loads, Start requests the first ad, and DisplayAd shows
 * it only once it has loaded. Closing an ad requests the next one, while a failed load sets a flag
 * that Update checks every frame to retry after a delay.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class AdController : MonoBehaviour
{
	public static AdController instance;
	public InterstitialAd interstitial;
	bool Failed;
	float waittime;
	float waitdelay = 10f;

	/// <summary>
	/// The first controller becomes instance and survives scene loads; any later copy is destroyed
	/// at once.
	/// </summary>
	void Awake(){
		if (instance == null) {
			instance = this;
			DontDestroyOnLoad (this.gameObject);
		} else
			DestroyImmediate (this.gameObject);
	}
	
	/// <summary>
	/// Only Android and iOS get an ad; elsewhere interstitial stays null and DisplayAd does
	/// nothing. An earlier ad is destroyed before its replacement is made.
	/// </summary>
	void GenerateAd(){
		if (interstitial != null)
			interstitial.Destroy ();
		if (Application.platform == RuntimePlatform.Android) {
			Debug.Log ("Generating Advert For Android");
			interstitial = new InterstitialAd ("ANDROID_AD_UNIT_ID");
			interstitial.AdLoaded += HandleAdLoaded;
			interstitial.AdFailedToLoad += HandleAdFailedToLoad;
			interstitial.AdClosed += HandleAdClosed;
			
			AdRequest request = new AdRequest.Builder ().Build ();
			interstitial.LoadAd (request);
		} else if (Application.platform == RuntimePlatform.IPhonePlayer) {
			Debug.Log ("Generating Advert for iOS");
			
			interstitial = new InterstitialAd ("IOS_AD_UNIT_ID");
			interstitial.AdLoaded += HandleAdLoaded;
			interstitial.AdFailedToLoad += HandleAdFailedToLoad;
			interstitial.AdClosed += HandleAdClosed;
			
			AdRequest request = new AdRequest.Builder ().Build ();
			interstitial.LoadAd (request);
		}
	}
	
	void Start(){
		GenerateAd ();
	}
	public void DisplayAd(){
		if (interstitial != null && interstitial.IsLoaded ()) {
			interstitial.Show();
		}
	}
	
	void HandleAdLoaded(object sender, System.EventArgs args){
		Debug.Log ("Got Ad");
		Failed = false;
	}
	
	void HandleAdClosed(object sender, System.EventArgs args){
		Debug.Log ("Advert Closed");
		// Requesting a new ad right after one closes leaves one loading for the next DisplayAd
		// call.
		GenerateAd ();
	}
	
	void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs e){
		Debug.Log ("Advert Failed ... Waiting");
		// For example, a failure at Time.time 30 sets waittime to 40, so Update retries on the
		// first frame at or after 40.
		waittime = Time.time + waitdelay;
		Failed = true;
	}
	void Update(){
		if (Failed && waittime <= Time.time) {
			Debug.Log ("Retrying Generate");
			// Pushing waittime forward before retrying keeps retries ten seconds apart while
			// Failed stays true, rather than retrying every frame.
			waittime = Time.time + waitdelay;
			GenerateAd ();
		}
	}
}
