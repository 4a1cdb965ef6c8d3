// Stand-ins for the ad services: the ad SDK's types that src/GoogleMobileAds names (empty), and the
// ad and cross-promotion managers, which only print what was asked of them.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class AdSize { }

	public class AdRequest { }

	public class AdFailedToLoadEventArgs : EventArgs { }
}

public class AdsInappManager : MonoBehaviour {
	public void showInterstitialAd () { Console.WriteLine ("ad: interstitial"); }
	public void showVideoAd () { Console.WriteLine ("ad: video"); }
	public void showMoreApps () { Console.WriteLine ("ad: more apps"); }
	public void showRateUs () { Console.WriteLine ("ad: rate us"); }
}

public class CrossPromotion : MonoBehaviour {
	public void showCPIcon () { Console.WriteLine ("cross-promotion: icon shown"); }
	public void hideCPIcon () { Console.WriteLine ("cross-promotion: icon hidden"); }
	public void showCPInterstatial () { Console.WriteLine ("cross-promotion: interstitial"); }
}
