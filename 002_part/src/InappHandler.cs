/*
 * Polls a shared purchase response code each frame and turns it into saved state: codes 2 to 7
 * unlock the matching vehicle, and code 1 removes ads and notifies listeners. The code is then
 * reset to 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class InAppHandler : MonoBehaviour {

	public delegate void AdsRemoved();
	public static event AdsRemoved OnRemoveAds;


	public RawImage alert_PurchasedSucessful;
	public RawImage loading;

	private void  Awake () {
		
	}

	private void Start(){
		setDeactiveAllAlerts ();
	}

	private void Update () {
		if (JCBridge.inAppResponse != 0) {
			// For example, response 4 stores vehicleStatus4 = 1 in PlayerPrefs.
			if (JCBridge.inAppResponse >= 2 && JCBridge.inAppResponse <= 7) {
				print( "JCBridge.inAppResponse "+JCBridge.inAppResponse);
				PlayerPrefs.SetInt( "vehicleStatus"+JCBridge.inAppResponse, 1);

			} else if (JCBridge.inAppResponse == 1) {
				print ("JCBridge.inAppResponse "+JCBridge.inAppResponse);
				print ("RemoveAds ");
				PlayerPrefs.SetInt (JCBridge.IS_ADS_REMOVED, 1);
				if (OnRemoveAds != null) {
					OnRemoveAds ();				
				}
				JCBridge.isAdsRemovedVal = 1;
			} 
			// Reset after handling so each purchase is applied only once; any other nonzero code,
			// such as -1 for a failure, is simply cleared.
			JCBridge.inAppResponse = 0;
		}
	}

	public void setDeactiveAllAlerts(){
		alert_PurchasedSucessful.gameObject.SetActive (false);
		loading.gameObject.SetActive (false);
	}

	public void showPurchasedSucessfully(){
		loading.gameObject.SetActive (false);
		alert_PurchasedSucessful.gameObject.SetActive (true);
	}

	void setLoadingScreen(){
		print ("RemoveAds");
		if(!loading.gameObject.activeSelf){
			loading.gameObject.SetActive(true);
		}
	}

	public void onRestorePurchses(){
		print ("Restore Request...");
	}

}
