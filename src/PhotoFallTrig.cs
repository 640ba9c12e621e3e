/*
 * When the player enters this trigger, a glass sound plays and a Rigidbody is added to PhotoToFall
 * so physics drops it, and two seconds later the trigger object is destroyed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PhotoFallTrig : MonoBehaviour {
	public GameObject PhotoToFall;
	public AudioClip GlassBrkSound;
	AudioSource audio;
	// Use this for initialization
	void Start () {
		audio = GetComponent<AudioSource>();
		StartCoroutine (waiting());
	}

	 IEnumerator OnTriggerEnter (Collider other){
        // The Rigidbody check stops a second entry from adding another.
        if(other.gameObject.tag == "Player" && PhotoToFall.GetComponent<Rigidbody>() == null){
			audio.PlayOneShot(GlassBrkSound);
			PhotoToFall.AddComponent<Rigidbody>();
			yield return StartCoroutine (waiting());
			Destroy (this.gameObject);
		}
	}

	public IEnumerator waiting() {	
		yield return new WaitForSeconds (2);
	}
}
