using UnityEngine;

public class rayCastBala7 : MonoBehaviour {
	public static rayCastBala7 Ray7;
	RaycastHit hit;
	public int rayLength = 4;
	public GameObject handXhair;
	public GameObject handUseIt1;
	public GameObject handUseIt2;
	public GameObject Pad;
	public PlayerInventory Inventory;
	bool Raycheck;

	// Use this for initialization
	void Start () {
		Ray7 = this;
		handXhair.SetActive(false);
		handUseIt2.SetActive(false);
		Pad.SetActive(false);
		Raycheck = false;
	}

	// Update is called once per frame
	void Update () {
		Vector3 fwd = transform.TransformDirection(Vector3.forward);
		if (Physics.Raycast(transform.position, fwd, out hit, rayLength)){
			if (hit.collider.gameObject.tag == "Phone") {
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
			Raycheck = false;
		}

		if (Input.GetButton ("Hand")) {
			if (Raycheck == true){
				Pad.SetActive(true);
			}
		}
	}

	public void ClosePad(){
		Pad.SetActive(false);
	}

	// The unlock: the right number closes the keypad and gives the player the key.
	public void CorrectNum(){
		ClosePad();
		Inventory.has();
	}
}
