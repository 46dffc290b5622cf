/*
 * Runs the coin store scene: Awake starts billing with Global.SKU and hides the banner, and each
 * successful purchase adds coins, then calls Start again to refresh the balance text.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class Store : MonoBehaviour {
	
	public Text txtStar;
	public GameObject pnMap;
	public AudioSource clickSound;
	
	void Awake(){
		initPurchase ();
		Ads.hideBanner();
	}

	OpenIABEventManager mBilling;
	void initPurchase () {
		mBilling = OpenIABEventManager.init (Global.SKU);
		mBilling.purchaseSucceededEvent += purchaseSucceeded;
	}
	// A pack's SKU ends with its coins in thousands.
	void purchaseSucceeded (string sku) {
		// For example, an SKU ending in .5 adds 5 × 1000 = 5000 coins.
		PlayerPrefs.SetInt (Global.KEY_COIN, PlayerPrefs.GetInt (Global.KEY_COIN) + int.Parse (sku.Substring (sku.LastIndexOf ('.') + 1)) * 1000);
		Start ();
	}
	void Update(){
		if (Input.GetKeyDown(KeyCode.Escape)) {
			// The billing object is destroyed before leaving the scene, as clickBack also does.
			if (GameObject.Find ("OpenIABEventManager") != null) {
				Destroy(GameObject.Find ("OpenIABEventManager"));
			}
			Application.LoadLevel ("Home");
		}
	}
	void Start(){
		// Currency format without decimals, with the $ sign removed, e.g. 12500 shows as 12,500
		// under a dollar culture.
		txtStar.text = String.Format ("{0:C0}", PlayerPrefs.GetInt (Global.KEY_COIN)).Replace ("$", string.Empty);
	}
	public void clickPlay(){
		if (PlayerPrefs.GetInt ("MusicSound") == 0) {
			clickSound.Play ();
		}
		Application.LoadLevel ("Weapon");
	}
	public void clickBack(){
		if (GameObject.Find ("OpenIABEventManager") != null) {
			Destroy(GameObject.Find ("OpenIABEventManager"));
		}
		if (PlayerPrefs.GetInt ("MusicSound") == 0) {
			clickSound.Play ();
		}
		Application.LoadLevel ("Home");
	}
	public void clickPurchase(int state){
		if (PlayerPrefs.GetInt ("MusicSound") == 0) {
			clickSound.Play ();
		}
		mBilling.purchaseProduct (Global.SKU [state]);
	}
}
