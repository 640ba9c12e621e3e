using System.Collections;
using UnityEngine;

public class waitDestroy : MonoBehaviour {
	public GameObject Enemy;
	public float waitTime = 5;
	bool over;

	public void Active (){
		Enemy.SetActive(true);
		StartCoroutine (DestroyAfter());
	}

	public void gameOver (){
		over = true;
	}

	/// <summary>
	/// After waitTime the enemy is destroyed, unless the game is over by then.
	/// </summary>
	IEnumerator DestroyAfter(){
		yield return new WaitForSeconds(waitTime);
		if(over == false){
			Destroy(Enemy);
		}
	}
}
