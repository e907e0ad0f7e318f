/*
 * Connects JCBridge purchase requests and results to the Ultimate Mobile in-app client. A positive
 * request number picks a product by its one-based position. A finished purchase writes back that
 * product's one-based index, or -1 on failure, for InAppHandler to apply.
 */
using UnityEngine;

public class LocalPaymentManager : MonoBehaviour
{

	UM_InAppClient inAppClient;
	/// <summary>
	/// Static, so once any instance sees a mobile platform, every instance treats the platform as
	/// mobile.
	/// </summary>
	private static  bool mobilePlatform = false;
	


	
	public void Awake ()
	{
		if(Application.isMobilePlatform)
			mobilePlatform = true;
		print("inAppClient = "+inAppClient);
		if(mobilePlatform)
		if(inAppClient == null  ){
			inAppClient = UM_InAppPurchaseManager.Client;
			print("inAppClientCreated = "+inAppClient);
			inAppClient.OnPurchaseFinished += OnPurchaseFinished;
			UM_InAppPurchaseManager.Client.Connect ();
		}

		
		
	}

	void Start(){

	}
	
	void LateUpdate ()
	{
		if (JCBridge.inAppRequest>0 && mobilePlatform ) {
				
			// Request n maps to product index n-1; for example, request 3 buys the third product,
			// and out-of-range requests are dropped.
			if(JCBridge.inAppRequest-1<UltimateMobileSettings.Instance.InAppProducts.Count){
				print("...........InAppProductsCount = "+UltimateMobileSettings.Instance.InAppProducts.Count);
				UM_InAppPurchaseManager.Client.Purchase (UltimateMobileSettings.Instance.InAppProducts[JCBridge.inAppRequest-1].id);
			}
			JCBridge.inAppRequest  = 0;
		}
	}
	
	void OnPurchaseFinished (UM_PurchaseResult e)
	{
		Debug.Log ("...........OnPurchaseFinished " + e.isSuccess);
		UM_PurchaseResult result = e;
		if (result.isSuccess) {
			// IndexOf returns -1 for a product not in the list, which gives response 0, the value
			// InAppHandler treats as nothing pending.
			JCBridge.inAppResponse = (UltimateMobileSettings.Instance.InAppProducts.IndexOf(result.product)+1);
			Debug.Log("(JCBridge.inAppRequest-1)"+(JCBridge.inAppRequest-1));
		} else {
			JCBridge.inAppResponse = (-1);
		}
	}

	void OnDestroy(){
	}

}
