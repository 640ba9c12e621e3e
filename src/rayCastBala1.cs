using UnityEngine;

public class rayCastBala1 : MonoBehaviour {
	RaycastHit hit;
	public int rayLength = 4;
	public GameObject handXhair;
	public GameObject handUseIt1;
	public GameObject handUseIt2;
	public rotatePhoto RP;
	bool Rayswitch;

	// Use this for initialization
	void Start () {
		RP = RP.GetComponent<rotatePhoto>();
		handXhair.SetActive(false);
		handUseIt2.SetActive(false);
		Rayswitch = false;
	}
	// Update is called once per frame
	void Update () {
		Vector3 fwd = transform.TransformDirection(Vector3.forward);
		// The hand icons change only when the ray hits something. On a miss they keep their last
		// state, and Rayswitch is cleared.
		if (Physics.Raycast(transform.position, fwd, out hit, rayLength)){
			if (hit.collider.gameObject.tag == "Photo") {
				handXhair.SetActive(true);
				handUseIt1.SetActive(false);
				handUseIt2.SetActive(true);
				Rayswitch = true;
			} else {
				handXhair.SetActive(false);
				handUseIt1.SetActive(true);
				handUseIt2.SetActive(false);
				Rayswitch = false;
				}
			}
		else {
			Rayswitch = false;
		}

		// GetButton is true on every frame the button is held, not just on the press.
		if (Input.GetButton("Hand")) {
			if (Rayswitch){
				makePhotoStright();
			}
		}
	}

	public void  makePhotoStright(){
		if (Rayswitch){
			RP.rotating ();
			handXhair.SetActive(false);
			handUseIt1.SetActive(true);
			handUseIt2.SetActive(false);
			// Removing the photo's collider stops the ray from finding it again, so rotating runs
			// once.
			Destroy(hit.collider);
		}

	}
}
