/*
 * Shows interstitial ads through ConsoliAds by slot index, with the rotation counters kept on
 * GameManager.Instance. Ads alternates slots 0 and 1 through AdsCount. VideoAds cycles slots 2, 3
 * and 4 through VideoAds_Count, and AdLimit makes every third call show a regular Ads interstitial
 * instead.
 */
using UnityEngine;

public class AdManager : MonoBehaviour {

	public static void Ads()
	{
		if(GameManager.Instance.AdsCount==0)
		{
			print ("Admob");
			ConsoliAds.Instance.ShowInterstitial(0);
			GameManager.Instance.AdsCount++;
		}
		else if(GameManager.Instance.AdsCount==1)
		{
			print ("Consoli");
			ConsoliAds.Instance.ShowInterstitial(1);
			GameManager.Instance.AdsCount=0;
		}

	}
	public static void VideoAds(){

		// Example: calls made with AdLimit 0 and 1 show video slots, and the call made with
		// AdLimit 2 takes the else branch. So the pattern is video, video, regular, and then it
		// repeats.
		if (GameManager.Instance.AdLimit < 2) {

			if(GameManager.Instance.VideoAds_Count==0)
			{
				ConsoliAds.Instance.ShowInterstitial(2);
				GameManager.Instance.AdLimit += 1;
				GameManager.Instance.VideoAds_Count += 1;
			}
			else if(GameManager.Instance.VideoAds_Count==1)
			{
				ConsoliAds.Instance.ShowInterstitial(3);
				GameManager.Instance.AdLimit += 1;
				GameManager.Instance.VideoAds_Count += 1;
			}
			else if(GameManager.Instance.VideoAds_Count==2)
			{
				ConsoliAds.Instance.ShowInterstitial(4);
				GameManager.Instance.AdLimit += 1;
				GameManager.Instance.VideoAds_Count=0;
			}




		} else 
		{

			Ads ();
			GameManager.Instance.AdLimit = 0;
		}
	}
}
