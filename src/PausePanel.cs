/*
 * Shows the death screen object when Die is called.
 */
using UnityEngine;

public class PausePanel : MonoBehaviour {
	public GameObject DiePanel;

	public void Die (){
		DiePanel.SetActive(true);
	}
}
