using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;


public class shootBallArcade : MonoBehaviour {

	//Set initial Variables
	public Rigidbody rb;
	public float force;
	public float x;
	public float y;
	public float z;
	public Camera cam;
	public bool canShootBall = true;
	public AudioClip hit;
	
	public Canvas canvas;
	public Image mousePosDown;
	public Image mousePosUp;
	
	public int isItIn;
	public int activeBall = 0;
	
	public GameObject originalShootPos;
	public GameObject bottom;
	
	Vector3 startPosition;
	Vector3 ballRotation;
	
	Touch  touch;
	Vector3 touchBegan;
	Vector3 touchEnded;
	float touchDistance;
	float touchAngle;
	float sensitivity;
	float rotationSensitivity;
	AudioSource source;

	
	public float fadeDistance = 15;
	public int screenHeight = 1;
	public int mode = 1;



	void Start () {
		//Get Display  Height
		screenHeight = Screen.height;

		//get Value for Sensitivity and Mode
		sensitivity = PlayerPrefs.GetFloat("sliderValue", 1);
		rotationSensitivity = PlayerPrefs.GetFloat("rotationSensitivity", 1.5f);
		mode = PlayerPrefs.GetInt("difficulty", 1);
		
		//Get Starting Position for Ball
		rb = GetComponent<Rigidbody>();
		
		// The shot rotation comes from originalShootPos, and returnBall restores these angles
		// after each shot.
		x =originalShootPos.transform.eulerAngles.x;
		y =originalShootPos.transform.eulerAngles.y;
		z =originalShootPos.transform.eulerAngles.z;
		

		//Set Ball Settings
		GetComponent<Rigidbody>().isKinematic = true;
		startPosition = originalShootPos.transform.position;
		gameObject.transform.localEulerAngles= new Vector3 (x, y, z);


		//Get Sounds
		source = GetComponent<AudioSource>();
	}
	
	public void newStartPos(){
		//Change startposition for Arcade Mode
		startPosition.x = cam.transform.position.x + 7.84212f;
	}
	


	
	void OnCollisionEnter(Collision coll){
  //Play Bounce Sound
	Vector3 myVector= gameObject.transform.position;
	// Volume is fadeDistance over the distance to the camera: with 15, a bounce 30 units away
	// plays at 0.5, and closer than 15 goes above 1.
	Vector3 otherVector =cam.transform.position;
	double xDist = myVector.x - otherVector.x;
	double yDist = myVector.y - otherVector.y;
	double zDist = myVector.z - otherVector.z;
	
	double distance = Math.Sqrt(xDist * xDist + yDist * yDist + zDist * zDist);

	float volume=fadeDistance/(float)distance;
	source.PlayOneShot(hit, volume);

	}
	
	
	void Update() {

		//Only Run if Ball has not been shot and if ball is active
		if(canShootBall && activeBall == 1){

			//Check for Mouse Click
			if(Input.GetMouseButtonDown(0)){
			mousePosDown.transform.position=new Vector2 (Input.mousePosition.x, Input.mousePosition.y);
			
			} 
			
			
			//Check for Mouse Releasing
		if(Input.GetMouseButtonUp(0))
			{
			//Get Ball Angle Values	
			mousePosUp.transform.position=new Vector2 (Input.mousePosition.x, Input.mousePosition.y);
			// Drag length in pixels sets the power in playBall.
			touchDistance= Vector2.Distance( mousePosDown.transform.position,  mousePosUp.transform.position);
			
				//Adjust Ball Angle Value by Sensitivity Value
			if(mousePosDown.transform.position.x>mousePosUp.transform.position.x)
			{
				// Vector2.Angle compares both positions as vectors from the screen's bottom-left
				// corner, not the drag direction. Rightward, an angle of 16 with sensitivity 1.5
				// turns 16/8*1.5 = 3 degrees.
				touchAngle= -(((Vector2.Angle(mousePosDown.transform.position,  mousePosUp.transform.position))-18)/8)*rotationSensitivity;
			} else{
				touchAngle= (Vector2.Angle(mousePosDown.transform.position,  mousePosUp.transform.position))/8*rotationSensitivity;
			}
				
			//Change Angle if near Straight Shot
			if(Vector2.Angle(mousePosDown.transform.position, mousePosUp.transform.position)>35 && Vector2.Angle(mousePosDown.transform.position, mousePosUp.transform.position)<43)
				touchAngle=0;
			
				
			//Play Ball
			if(activeBall == 1)
				playBall();
				
			//Set to False to stop shooting
			canShootBall=false;
			
			StartCoroutine(chBall());
			
			}
		}
		
	}
	
	//Wait 0.2 of a second before switching the active ball
	IEnumerator chBall(){
		// The wait lets the shot leave before the next ball becomes active; activeBall 0 then
		// makes returnBall skip this ball.
		yield return new WaitForSeconds(0.2f);
		bottom.GetComponent<returnTheBallArcade>().changeActiveBall();
		activeBall = 0;
	}
	
	//Play the Ball	with appropriate values
    void playBall(){
		 GetComponent<Rigidbody>().isKinematic = false;
		 transform.Rotate ( 0, touchAngle,  0, Space.Self);
			// Power runs from 1120 with no drag to 1620 for a drag of full screen height; a 500
			// pixel drag on a 1000 pixel screen gives 1370.
			rb.AddForce (transform.forward * (1620 - (500 * (screenHeight-touchDistance)/screenHeight)));
		 
	}
	//Return Ball to be shot again
	public void returnBall(){

		if (activeBall == 1){
			isItIn = 0;
			canShootBall = true;
			GetComponent<Rigidbody>().isKinematic = true;
			gameObject.transform.position = startPosition;
			gameObject.transform.localEulerAngles = new Vector3 (x, y, z);
		}
		
	}

}
