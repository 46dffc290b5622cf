/*
 * Runs the weapon screen: it disables weapon buttons by player level, lets the player pick and
 * upgrade weapons, and fills a detail panel. Two equipped slots live in PlayerPrefs as KEY_EQUIT1
 * and KEY_EQUIT2, and each weapon's upgrade level under KEY_LEVEL plus its number. click updates
 * these values and calls options, which records curState, marks buttons and fills the panel
 * through option; the upgrade case always acts on curState, the weapon options last showed.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using GooglePlayGames;

public class WeaponScreen : MonoBehaviour
{

	public AudioSource mClick;
	public GameObject mWeapon, mloading, mCanvas;
	public Text txtPrice;
	private int curState;

	void Awake(){
		Ads.showBanner ();
	}

	void Start ()
	{
		// Buttons from index to 6 get disabled, e.g. level 7 gives index 3 and disables weapons 3
		// to 6, while level 25 or more keeps index 7 and disables none.
		int index = 7;
		int level = PlayerPrefs.GetInt (Global.KEY_LEVEL);
		if (level < 5) {
			index = 2;
		} else if (level < 10) {
			index = 3;
		} else if (level < 15) {
			index = 4;
		} else if (level < 20) {
			index = 5;
		} else if (level < 25) {
			index = 6;
		}
		for (int i = index; i <= 6; i++) {
			mWeapon.transform.parent.GetChild (i).GetComponent<Button> ().enabled = false;
			mWeapon.transform.parent.GetChild (i).GetChild (2).gameObject.SetActive (true);
		}
		int coins = PlayerPrefs.GetInt (Global.KEY_COIN);
		txtPrice.text = String.Format ("{0:C0}", coins);
		if (PlayerPrefs.GetInt (Global.KEY_EQUIT1) == 0) {
			PlayerPrefs.SetInt (Global.KEY_EQUIT1, 1);
		}
		if (PlayerPrefs.GetInt (Global.KEY_EQUIT2) == 0) {
			PlayerPrefs.SetInt (Global.KEY_EQUIT2, 1);
		}
		// EQUIT2 is shown first so curState ends on EQUIT1; both buttons keep their child 1 marker
		// because options clears it only on buttons other than EQUIT2.
		options (PlayerPrefs.GetInt (Global.KEY_EQUIT2));
		options (PlayerPrefs.GetInt (Global.KEY_EQUIT1));
	}

	public void click (int state)
	{
		// For example, picking weapon 4 with EQUIT1 at 2 moves 2 into EQUIT2 and sets EQUIT1 to 4,
		// so the previous pick becomes the second slot.
		if (state <= 6) {
			PlayerPrefs.SetInt (Global.KEY_EQUIT2, PlayerPrefs.GetInt (Global.KEY_EQUIT1));
			PlayerPrefs.SetInt (Global.KEY_EQUIT1, state);

		}
		if (PlayerPrefs.GetInt ("MusicSound") == 0) {
			mClick.Play ();
		}
		switch (state) {
		case (1):
			options (state);
			break;
		case (2):
			options (state);
			break;
		case (3):
			options (state);
			break;
		case (4):
			options (state);
			break;
		case (5):
			options (state);
			break;
		case (6):
			options (state);
			break;
		case (7):
			Application.LoadLevel ("Home");
			break;
		case (8):
			Application.LoadLevel ("Store");
			break;
		case (10):
			
			// Levels run from 0 to 9, and the price is column 0 of the weapon's table row for its
			// current level, e.g. 1000 coins and price 300 leave 700 coins and raise the level by
			// one.
			int curLv = PlayerPrefs.GetInt (Global.KEY_LEVEL + curState);
			if (curLv < 9) {
				int price = 0;
				if (curState == 1) {
					price = Global.WEAPON_DETAIL_1 [curLv] [0];
				} else if (curState == 2) {
					price = Global.WEAPON_DETAIL_2 [curLv] [0];
				} else if (curState == 3) {
					price = Global.WEAPON_DETAIL_3 [curLv] [0];
				} else if (curState == 4) {
					price = Global.WEAPON_DETAIL_4 [curLv] [0];
				} else if (curState == 5) {
					price = Global.WEAPON_DETAIL_5 [curLv] [0];
				} else if (curState == 6) {
					price = Global.WEAPON_DETAIL_6 [curLv] [0];
				} 
				if (price <= PlayerPrefs.GetInt (Global.KEY_COIN)) {
					price = PlayerPrefs.GetInt (Global.KEY_COIN) - price;
					PlayerPrefs.SetInt (Global.KEY_COIN, price);
					curLv++;
					PlayerPrefs.SetInt (Global.KEY_LEVEL + curState, curLv);
					options (curState);
					txtPrice.text = String.Format ("{0:C0}", price);
				}
			}
			break;
		case 9:
			mloading.SetActive(true);
			mCanvas.SetActive(false);
			this.gameObject.SetActive(false);
			Application.LoadLevel ("Main");
			break;
		}
	}

	/// <summary>
	/// Loads Main directly, without the loading object that case 9 activates.
	/// </summary>
	void changePage ()
	{
		Application.LoadLevel ("Main");
	}

	void options (int state)
	{
		curState = state;
		for (int i = 1; i <= 6; i++) {
			if (i != PlayerPrefs.GetInt (Global.KEY_EQUIT2)) {
				mWeapon.transform.parent.GetChild (i).GetChild (1).gameObject.SetActive (false);
			}
		}
		int lv = PlayerPrefs.GetInt (Global.KEY_LEVEL + state);
		switch (state) {
		case 1:
			// Each table row is one level, and its columns 0 to 2 are passed as price, damage and
			// accuracy.
			option (mWeapon.transform.parent.GetChild (1).gameObject, Global.WEAPON_NAME [0], Global.WEAPON_DETAIL_1 [lv] [0], Global.WEAPON_DETAIL_1 [lv] [1] + "", Global.WEAPON_DETAIL_1 [lv] [2] + "");
			break;
		case 2:
			option (mWeapon.transform.parent.GetChild (2).gameObject, Global.WEAPON_NAME [1], Global.WEAPON_DETAIL_2 [lv] [0], Global.WEAPON_DETAIL_2 [lv] [1] + "", Global.WEAPON_DETAIL_2 [lv] [2] + "");
			break;
		case 3:
			option (mWeapon.transform.parent.GetChild (3).gameObject, Global.WEAPON_NAME [2], Global.WEAPON_DETAIL_3 [lv] [0], Global.WEAPON_DETAIL_3 [lv] [1] + "", Global.WEAPON_DETAIL_3 [lv] [2] + "");
			break;
		case 4:
			option (mWeapon.transform.parent.GetChild (4).gameObject, Global.WEAPON_NAME [3], Global.WEAPON_DETAIL_4 [lv] [0], Global.WEAPON_DETAIL_4 [lv] [1] + "", Global.WEAPON_DETAIL_4 [lv] [2] + "");
			break;
		case 5:
			option (mWeapon.transform.parent.GetChild (5).gameObject, Global.WEAPON_NAME [4], Global.WEAPON_DETAIL_5 [lv] [0], Global.WEAPON_DETAIL_5 [lv] [1] + "", Global.WEAPON_DETAIL_5 [lv] [2] + "");
			break;
		case 6:
			option (mWeapon.transform.parent.GetChild (6).gameObject, Global.WEAPON_NAME [5], Global.WEAPON_DETAIL_6 [lv] [0], Global.WEAPON_DETAIL_6 [lv] [1] + "", Global.WEAPON_DETAIL_6 [lv] [2] + "");
			break;
		}
		// Children 1 to 9 of the level row all turn grey, then the first lv turn white, e.g. level
		// 3 whitens children 1 to 3.
		for (int j = 1; j < 10; j++) {
			mWeapon.transform.GetChild (0).GetChild (1).GetChild (j).GetComponent<Image> ().color = Color.gray;
		}
		for (int j = 0; j < PlayerPrefs.GetInt (Global.KEY_LEVEL + state); j++) {
			mWeapon.transform.GetChild (0).GetChild (1).GetChild (j + 1).GetComponent<Image> ().color = Color.white;
		}
		// At level 9, child 0 of mWeapon's child 1 is hidden and MAX overwrites the price that
		// option just wrote, so this step must follow the switch.
		if (lv == 9) {
			mWeapon.transform.GetChild (1).GetChild (0).gameObject.SetActive (false);
			mWeapon.transform.GetChild (0).GetChild (2).GetComponent<Text> ().text = "MAX";
		} else {
			mWeapon.transform.GetChild (1).GetChild (0).gameObject.SetActive (true);
		}
	}

	void option (GameObject btn, String name, int price, String damage, String acc)
	{
		// Copies the button's child 0 sprite into the panel, writes the name, price, damage and
		// accuracy texts, and activates the button's child 1 marker.
		mWeapon.transform.GetChild (0).GetChild (0).GetComponent<Image> ().sprite = btn.transform.GetChild (0).GetComponent<Image> ().sprite;
		mWeapon.transform.GetChild (0).GetChild (3).GetComponent<Text> ().text = name;
		mWeapon.transform.GetChild (0).GetChild (2).GetComponent<Text> ().text = String.Format ("{0:C0}", price);
		mWeapon.transform.GetChild (1).GetChild (1).GetComponent<Text> ().text = "DAMAGE: " + damage;
		mWeapon.transform.GetChild (1).GetChild (2).GetComponent<Text> ().text = "ACCURATE: " + acc;
		btn.transform.GetChild (1).gameObject.SetActive (true);
	}
}
