/*
 * Helpers that scan the direct children of the Enemies object. isEnemyEmpty is true when no active
 * child has health left, isEnemyEmpty2 is true when no child is active at all, and destroyEnemies
 * disables every active living enemy through setDisable.
 */
using System;
using UnityEngine;
using System.Linq;

public class ValriroUtil {
	
	public static bool isEnemyEmpty(){
		var goArray = GameObject.Find ("Enemies").transform.Cast<Transform>()
			.Select(x => x.gameObject);
		var enemys =  goArray.Where (x => x.activeSelf && x.GetComponent<Enemy> ().curHeath>0)
			.ToList();
		return enemys.Count () == 0 ? true : false;
	}
	
	/// <summary>
	/// Dead enemies stay active until setDisable runs, so this can be false while isEnemyEmpty is
	/// true.
	/// </summary>
	public static bool isEnemyEmpty2(){
		var goArray = GameObject.Find ("Enemies").transform.Cast<Transform>()
			.Select(x => x.gameObject);
		var enemys =  goArray.Where (x => x.activeSelf)
			.ToList();
		return enemys.Count () == 0 ? true : false;
	}
	
	public static void destroyEnemies(){
		var goArray = GameObject.Find ("Enemies").transform.Cast<Transform>()
			.Select(x => x.gameObject);
		var enemys =  goArray.Where (x => x.activeSelf && x.GetComponent<Enemy> ().curHeath>0)
			.ToList();
		for (int i = 0; i < enemys.Count; i++) {
			enemys [i].GetComponent<Enemy> ().setDisable ();
		}
	}
}

public static class leaderboard  {
	public const string leaderboard_mission = "YOUR_LEADERBOARD_ID";
}
