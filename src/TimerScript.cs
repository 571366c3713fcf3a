using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;


public class TimerScript : MonoBehaviour  {
	public int countUp = 1;
	public Text timerText;
	float timeLeft = 200.0f;
	public GameObject[] balls;
	public float minutes;
	public float seconds;
	public AudioSource tickTock;
	private int toPlaySound;
	public GameObject menuButton;
	public GameObject pauseCanvas;
	public GameObject resumeButton;



	
	void Start () {
		timerText.text = String.Format("{0:00}:{1:00}", Mathf.Round(minutes), Mathf.Round(seconds));
		
	}
	
	// Update is called once per frame
	void Update () {
		//Decrease Counter
		if(seconds>0 && minutes>=0){
			seconds -=Time.deltaTime;
			}
		
		//Check for Countdown to see if timer is less than one
		else if(seconds<1 && minutes>0){
			minutes--;
			seconds = 59;
			} 
		
		else {
			//Stop timer and show pause Canvas
			minutes = 0;
			seconds = 0;
			print ("Level Finished");
			timeOut ();
			gameObject.GetComponent<TimerScript> ().enabled = false;
		
		}
		
		
		//Check if countdown is within five seconds
		if(seconds<6 && minutes == 0 && toPlaySound == 0){
			StartCoroutine(startClockSound()); 
			toPlaySound=1;
		}
		
		//Set new minute: second for Canvas Text
		timerText.text = String.Format("{0:00}:{1:00}", Mathf.Round(minutes), Mathf.Round(seconds));
		
		
		
	}
	
	
	IEnumerator startClockSound(){
		
	tickTock.Play();
		yield return new WaitForSeconds(1);
		if(seconds>0){
			StartCoroutine(startClockSound());
		}
	}
	
	

	
	//Turn off Balls, Show pause Canvad
	public void timeOut(){
		for (int i = 0; i < balls.Length; i++) {
			balls[i].SetActive(false);
		}
		menuButton.SetActive(false);
		pauseCanvas.SetActive(true);
		// Resume is hidden so the finished round cannot continue.
		resumeButton.SetActive(false);

	}

	 
	 
	
}
