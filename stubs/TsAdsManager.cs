// TsAdsManager: a plain stand-in for the game's ads service. Each call prints what it asks of the
// service and does nothing else.
using UnityEngine;

public static class TsAdsManager {
	public static void ShowAdmobInterstitial () { Debug.Log ("ads: ShowAdmobInterstitial"); }
	public static void InitializeAdmobInterstitial () { Debug.Log ("ads: InitializeAdmobInterstitial"); }
	public static void ShowChartboost () { Debug.Log ("ads: ShowChartboost"); }
	public static void RateUs () { Debug.Log ("ads: RateUs"); }
	public static void LoadMoreFun () { Debug.Log ("ads: LoadMoreFun"); }
}
