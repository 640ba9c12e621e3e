/*
 * Casts a ray forward each frame up to rayLength. Hitting a "Torch"-tagged collider shows the grab
 * icons and sets Raycheck, and holding Hand then calls PickUpTorch. That enables the held torch,
 * destroys the torch found in Start and destroys this object, so the pickup happens once.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class rayCastBala3 : MonoBehaviour {
	RaycastHit hit;
	GameObject Torch;
	public GameObject HandTorch;
	public int rayLength = 4;
	public GameObject handXhair;
	public GameObject handUseIt1;
	public GameObject handUseIt2;
	bool Raycheck;

	// Use this for initialization
	void Start () {
		// Finds one object tagged Torch, and this one is destroyed on pickup, which is not
		// necessarily the one the ray hit.
		Torch = GameObject.FindGameObjectWithTag("Torch");
		handXhair.SetActive(false);
		handUseIt2.SetActive(false);
		HandTorch.SetActive(false);
		Raycheck = false;
	}

	// Update is called once per frame
	void Update () {
		Vector3 fwd = transform.TransformDirection(Vector3.forward);
		if (Physics.Raycast(transform.position, fwd, out hit, rayLength)){
			if (hit.collider.gameObject.tag == "Torch") {
				Raycheck = true;
				handXhair.SetActive(true);
				handUseIt1.SetActive(false);
				handUseIt2.SetActive(true);
			} else {
				Raycheck = false;
				handXhair.SetActive(false);
				handUseIt1.SetActive(true);
				handUseIt2.SetActive(false);
				}
			}
		else {
			// On a miss the icons keep their last state.
			Raycheck = false;
		}

		if (Input.GetButton ("Hand")) {
			if (Raycheck == true){
				PickUpTorch();
			}
		}
	}

	public void  PickUpTorch(){
		if (Raycheck == true){
			handXhair.SetActive(false);
			handUseIt1.SetActive(true);
			handUseIt2.SetActive(false);
			HandTorch.SetActive(true);
			Destroy(Torch);
			Destroy (gameObject);
		}

	}
}
