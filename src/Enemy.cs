/*
 * Drives one enemy that walks and turns toward a point 3 units below the first child of the Root
 * object, staggers when hit, attacks on request and disables itself 10 seconds after dying. The
 * Animator integer State holds its mode: 0 while walking, 1 when staggered, 3 when attacking, and
 * 2 or 6 on death. isStop halts movement in Update. On death it consults ValriroUtil, either
 * refreshing Root's InitSprite or showing the win result.
 */
using UnityEngine;
using AdvancedShooterKit;
using System;

public class Enemy : MonoBehaviour
{
	public GameObject mGoHeathBar;
	private float mScale;
	public int level;
	public int curHeath;
	Animator mAni;
	Vector3 player;
	bool isStop;
	private GameObject mRoot;
	public int heath = 60;
	public float speed=0.05f;


	void Awake ()
	{
		// Health grows by Global.map percent with integer division, e.g. 60 with map 50 gives 60 +
		// 3000/100 = 90; Awake runs once, so re-enabling only resets curHeath.
		heath += (heath * Global.map) / 100;
	}

	void OnEnable ()
	{
		isStop = false;
		mScale = mGoHeathBar.transform.localScale.x;
		curHeath = heath;
		mAni = GetComponent<Animator> ();
		mRoot = GameObject.Find ("Root");
		player = GameObject.Find ("Root").transform.GetChild (0).position;
		player.y -= 3f;
		mAni.SetInteger ("State", 0);
	}

	public void setDamage (float damage, int stateBody)
	{
		if (curHeath <= 0)
			return; // a dead zombie is gone 10 s after its death, however often it is hit
		curHeath -= (int)damage;
		if (curHeath > 0) {
			if (level != 3) {
				CancelInvoke ();
				isStop = true;
				mAni.Play ("damage", 0, 0);
				mAni.SetInteger ("State", 1);
				Invoke ("setWalk", 2.0f);
			}
			mGoHeathBar.SetActive (true);
			// The bar shrinks in proportion to remaining health, e.g. 30 of 90 gives a third of
			// its starting width.
			mGoHeathBar.transform.localScale = Vector3.one * mScale * ((float)curHeath / (float)heath);
		} else {
			curHeath = 0;
			CancelInvoke ();
			// The death sound and the refresh check run only if the enemy was walking or
			// staggered, not attacking.
			if (mAni.GetInteger ("State") == 0 || mAni.GetInteger ("State") == 1) {
				AudioManager.Instance.PlayDeath ();
				if (ValriroUtil.isEnemyEmpty ()) {
					mRoot.GetComponent<InitSprite> ().refresh ();
				}
			}
			isStop = true;
			mGoHeathBar.SetActive (false);
			int state = 2;
			// Range(0, 2) returns 0 or 1, so a level 3 enemy takes death state 6 half the time.
			if (level == 3 && UnityEngine.Random.Range (0, 2) == 1) {
				state = 6;
			}
			mAni.SetInteger ("State", state);
			Invoke ("setDisable", 10f);
		}
		if (stateBody == 2) {
			GameObject canvas= ObjectPoolerManager.Instance.txtHeadShotPooler.GetPooledObject ();
			canvas.transform.position=canvas.transform.parent.position;
		}
	}

	public void setAttack ()
	{
		if (mAni.GetInteger ("State") != 3 && curHeath > 0) {
			AudioManager.Instance.PlayAttack ();
			isStop = true;
			mAni.SetInteger ("State", 3);
		}
	}

	void setWalk ()
	{
		
		isStop = false;
		mAni.SetInteger ("State", 0);
	}

	public void setDisable ()
	{
		if (!AudioManager.Instance.randomGhost.isPlaying && UnityEngine.Random.Range (0, 3) == 0) {
			AudioManager.Instance.PlayrandomGhost ();
		}
		mGoHeathBar.transform.localScale = Vector3.one * mScale;
		mAni.SetInteger ("State", 0);
		this.gameObject.SetActive (false);
		if (Global.isWin && ValriroUtil.isEnemyEmpty2 ()) {
			HudElements.Instance.showResult (true);
		}
	}

	void Update ()
	{
		if (!isStop) {
			Quaternion src = transform.rotation;
			Quaternion dst = Quaternion.LookRotation (player - transform.position, Vector3.forward);
			src = Quaternion.RotateTowards (src, dst, Time.smoothDeltaTime * 1000f);
			src.x = transform.rotation.x;
			src.z = transform.rotation.z;
			transform.rotation = src;
			transform.position = Vector3.Lerp (transform.position, player, speed * Time.smoothDeltaTime);
		}
	}

}
