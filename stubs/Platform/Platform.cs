// Stand-in for the native platform layer (ads, analytics, billing, rating, more games, daily-login count):
// calls are logged, the full-screen ad view keeps its shown state, billing starts no purchase.
using System;
using UnityEngine;

public static class Platform
{
	public static float lanuchWaitTime = 0.5f;

	static bool screenViewShowing;

	public static void platFormInit() {
		Debug.Log("Platform: init");
	}

	public static void hideFakeLoading() {
		Debug.Log("Platform: hide fake loading");
	}

	public static void joySend() {
		Debug.Log("Platform: joy send");
	}

	public static void showMoreGame() {
		Debug.Log("Platform: more games");
	}

	public static void rate() {
		Debug.Log("Platform: rate");
	}

	public static void showFreatureView(int which) {
		Debug.Log("Platform: show feature view " + which);
	}

	public static void hideFreatureView() {
		Debug.Log("Platform: hide feature view");
	}

	public static void firstScreenShowView() {
		Debug.Log("Platform: first screen view");
		screenViewShowing = true;
	}

	public static void overScreenShowView() {
		Debug.Log("Platform: over screen view");
		screenViewShowing = true;
	}

	public static bool checkScreenViewIsShowing() {
		return screenViewShowing;
	}

	public static void closeScreenView() {
		Debug.Log("Platform: close screen view");
		screenViewShowing = false;
	}

	public static bool gameOverScreenShowSmallView() {
		return false;
	}

	// no store here: the purchase is never reported, BillManager.onPurcaseSuccess is not called
	public static void callBilling(int id) {
		Debug.Log("Platform: billing " + id + " not available");
	}

	// true once per new day; counts consecutive days, 0 on the first day of a run
	public static bool isCanShowBonus() {
		int today = (int)(DateTime.Today.Ticks / TimeSpan.TicksPerDay);
		int last = PlayerPrefs.GetInt("platformLastLoginDay", 0);
		if(last == today) {
			return false;
		}
		PlayerPrefs.SetInt("platformLoginDays", last == today - 1 ? PlayerPrefs.GetInt("platformLoginDays", 0) + 1 : 0);
		PlayerPrefs.SetInt("platformLastLoginDay", today);
		PlayerPrefs.Save();
		return true;
	}

	public static int getDailyBounsDay() {
		return PlayerPrefs.GetInt("platformLoginDays", 0);
	}

	public static void startGameFlurrySend(string msg) {
		Debug.Log("Flurry: " + msg);
	}

	public static void soundFlurrySend(string msg) {
		Debug.Log("Flurry: " + msg);
	}

	public static void endGameFlurrySend(string msg) {
		Debug.Log("Flurry: " + msg);
	}

	public static void endLevelFlurrySend(string msg) {
		Debug.Log("Flurry: " + msg);
	}

	public static void continueLevelFlurrySend(string msg) {
		Debug.Log("Flurry: " + msg);
	}

	public static void clickStoreFlurrySend(string msg) {
		Debug.Log("Flurry: " + msg);
	}

	public static void buyCarFlurrySend(string msg) {
		Debug.Log("Flurry: " + msg);
	}

	public static void limitFlurrySend(string msg) {
		Debug.Log("Flurry: " + msg);
	}

	public static void lockMapFlurrySend(string msg) {
		Debug.Log("Flurry: " + msg);
	}

	public static void useGravityFlurrySend(string msg) {
		Debug.Log("Flurry: " + msg);
	}

	public static void dailyBounsFlurrySend(string msg) {
		Debug.Log("Flurry: " + msg);
	}

	public static void purchaseFlurrySend(string msg) {
		Debug.Log("Flurry: " + msg);
	}

	public static void rateUsFlurrySend(string msg) {
		Debug.Log("Flurry: " + msg);
	}
}
