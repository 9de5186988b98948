/*
 * Declares lifecycle hooks, age and gender setters, and init, show and availability calls for
 * rewarded video, interstitial and offerwall, plus an offerwall credits request.
 */
using UnityEngine;

public interface SupersonicIAgent {
	void start ();
	void onResume ();
	void onPause ();

	void setAge(int age);
	void setGender(string gender);
	void initRewardedVideo(string userId);
	void showRewardedVideo();
	bool isRewardedVideoAvailable();
	
	void initInterstitial(string userId);
	void showInterstitial();
	bool isInterstitialAdAvailalbe();
	
	void initOfferwall(string userId);
	void showOfferwall();
	bool isOfferwallAvailable();
	void getOfferwallCredits();

}
