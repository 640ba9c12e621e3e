/*
 * Runs a phone keypad. Each digit method plays a click and sets Code, and Update reads Code every
 * frame to follow the dial sequence 4, 9, 1, 3 through the flags But, cut and put. Finishing the
 * sequence calls rayCastBala7.Ray7.CorrectNum once. Digits 2, 5, 7, 8 and 0 reset the sequence and
 * arm a death that fires after four seconds unless 1, 3, 4 or 9 is pressed first, while 6 only
 * resets.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PhoneCallScript : MonoBehaviour {

	public static PhoneCallScript PCall;
	int Code;
	public bool CorrectNum = false;
	bool But = true;
	bool cut = true;
	bool put = true;
	bool Die;
	bool WrongDial;
	public PausePanel sendDie;
	public AudioClip GngToDie;
	public AudioClip buttonclick;
	AudioSource audio;



	// Use this for initialization
	void Start () {
		PCall = this;
		CorrectNum = false;
		sendDie = sendDie.GetComponent<PausePanel>();
		audio = GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () {
		// Code keeps its value between presses, so while it stays 4 these flags are reset every
		// frame, and pressing 4 again restarts the sequence.
		if(Code == 4){
			But = false;
			cut = true;
			put = true;
		}
		if (Code == 9 && But == false){
			cut = false;
		}
		if (Code == 1 && But == false && cut == false){
			put = false;
		}	
		if (Code == 3 && But == false && cut == false && put == false){
			CorrectNum= true;
			// Setting But keeps this branch from firing again every frame while Code stays 3.
			But = true;
		}	
		if(CorrectNum){
			rayCastBala7.Ray7.CorrectNum();
			CorrectNum = false;
		}
		
		// A wrong dial sets up the death once; WrongDial stays true until 1, 3, 4 or 9 clears it,
		// and a death set up earlier and cleared since is stopped.
		if(Die && WrongDial == false){
			StopAllCoroutines ();
			StartCoroutine (DieAfter());
			audio.PlayOneShot(GngToDie);
			WrongDial = true;
		}
	}



	IEnumerator DieAfter(){
		yield return new WaitForSeconds(4);
		// Pressing 1, 3, 4 or 9 during the wait clears both flags, so nothing happens.
		if(Die == true && WrongDial == true){
			rayCastBala7.Ray7.ClosePad();
			sendDie.Die();
			Die = false;
		}
	}

	public void one(){
		audio.PlayOneShot(buttonclick);
		Code = 1;
		Die = false;
		WrongDial = false;
	}
	public void two(){
		audio.PlayOneShot(buttonclick);
		Code = 2;
		But = true;
		Die = true;
	}
	public void three(){
		audio.PlayOneShot(buttonclick);
		Code = 3;
		Die = false;
		WrongDial = false;
	}
	public void four(){
		audio.PlayOneShot(buttonclick);
		Code = 4;
		Die = false;
		WrongDial = false;
	}
	public void five(){
		audio.PlayOneShot(buttonclick);
		Code = 5;
		But = true;
		Die = true;
	}
	public void six(){
		audio.PlayOneShot(buttonclick);
		Code = 6;
		But = true;
	}
	public void seven(){
		audio.PlayOneShot(buttonclick);
		Code = 7;
		But = true;
		Die = true;
	}
	public void eight(){
		audio.PlayOneShot(buttonclick);
		Code = 8;
		But = true;
		Die = true;
	}
	public void nine(){
		audio.PlayOneShot(buttonclick);
		Code = 9;
		Die = false;
		WrongDial = false;
	}
	public void zero(){
		audio.PlayOneShot(buttonclick);
		Code = 0;
		But = true;
		Die = true;
	}



}
