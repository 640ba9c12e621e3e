using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class rayCastBala6 : MonoBehaviour {
	RaycastHit hit;
	public int rayLength = 4;
	public bool On = false;
	public GameObject GramoPhoneMusicTrig;
	public GameObject DiscRotatongMusicTrig;
	public GameObject handXhair;
	public GameObject handUseIt1;
	public GameObject handUseIt2;
	public GameObject HangingEvil;
	public PausePanel sendDie;
	public waitDestroy waitHiding;
	public AudioClip HorrorShout;
	AudioSource audio;
	bool raycheck;
	bool dead;

	// Use this for initialization
	void Start () {
		GramoPhoneMusicTrig.SetActive(false);
		DiscRotatongMusicTrig.SetActive(true);
		handXhair.SetActive(false);
		handUseIt2.SetActive(false);
		sendDie = sendDie.GetComponent<PausePanel>();
		waitHiding = waitHiding.GetComponent<waitDestroy>();
		audio = GetComponent<AudioSource>();
		raycheck = false;
	}

	// Update is called once per frame
	void Update () {
		Vector3 fwd = transform.TransformDirection(Vector3.forward);
		if (Physics.Raycast(transform.position, fwd, out hit, rayLength)){
			// Looking at an "Enemy" within rayLength kills the player. This check runs every
			// frame, before the gramophone check, and kills once.
			if (hit.collider.gameObject.tag == "Enemy" && dead == false) {
				dead = true;
				GramoPhoneMusicTrig.SetActive(false);
				waitHiding.gameOver();
				audio.PlayOneShot(HorrorShout);
				sendDie.Die();
			}
			if (hit.collider.gameObject.tag == "GramoPhone") {
				raycheck = true;
				handXhair.SetActive(true);
				handUseIt1.SetActive(false);
				handUseIt2.SetActive(true);
				}
			else {
				raycheck = false;
				handXhair.SetActive(false);
				handUseIt1.SetActive(true);
				handUseIt2.SetActive(false);
				}
			}
		else {
			raycheck = false;
		}
		// PlayMusic runs once a press, and each call flips On.
		if (Input.GetButtonDown ("Hand")) {
			if (raycheck == true){
				PlayMusic();
			}
		}
	}

	public void PlayMusic(){
		if (On == false){
		On = true;
		GramoPhoneMusicTrig.SetActive(true);
		DiscRotatongMusicTrig.SetActive(false);
		// HangingEvil is destroyed the first time the music is switched on. Turning the music off
		// does not bring it back.
		Destroy(HangingEvil);
		waitHiding.Active();
		}
		else { On = false; 
		GramoPhoneMusicTrig.SetActive(false);
		DiscRotatongMusicTrig.SetActive(true);

		}

	}
}
