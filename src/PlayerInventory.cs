/*
 * Key flag that has() sets true, and nothing here clears it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PlayerInventory : MonoBehaviour {


	public bool hasKey;
		
	
	public void has (){
		hasKey = true;
	}

}
