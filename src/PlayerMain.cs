/*
 * Reacts to enemy colliders touching the player: an Enemy-tagged body makes its owning enemy start
 * attacking, and an Attack-tagged collider deals 4.5 damage only while that enemy's Animator State
 * is 3.
 */
using UnityEngine;

public class PlayerMain : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider col){
		if(col.tag.Equals("Enemy")){
			Transform tDamage = col.transform;
			while (tDamage.GetComponent<Enemy> () == null) {
				tDamage = tDamage.parent;
			}
			tDamage.GetComponent<Enemy> ().setAttack ();
		}else if(col.tag.Equals("Attack")){
			Transform tDamage = col.transform;
			while (tDamage.GetComponent<Enemy> () == null) {
				tDamage = tDamage.parent;
			}
			if (tDamage.GetComponent<Animator> ().GetInteger ("State") == 3) {
				GetComponent<AdvancedShooterKit.Health> ().DamageHealth (4.5f, 900f);
				GetComponent<AdvancedShooterKit.Health> ().PlayPainEffects (true);
			}
		}
	}

}
