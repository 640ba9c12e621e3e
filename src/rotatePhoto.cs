/*
 * Turns its object back to zero rotation when rotating is called.
 */
using UnityEngine;

public class rotatePhoto : MonoBehaviour {

	public void rotating (){
		transform.eulerAngles = new Vector3(0, 0, 0);
	}
}
