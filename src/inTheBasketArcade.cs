/*
 * Counts made shots when a ball tagged Basketball enters this trigger, showing the running count
 * and a high score kept in PlayerPrefs under highscoreArcade.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class inTheBasketArcade : MonoBehaviour {
   
	private int i;
	int highScore;
	public GameObject[] basketball;
	public AudioClip check;
	private AudioSource source;

	public int consecutiveShots;
	public Text highScoreText;
	public Text currentScore;





	void Start () {
		source = GetComponent<AudioSource>();
		highScore = PlayerPrefs.GetInt("highscoreArcade", highScore);
		highScoreText.text = highScore.ToString ();
		
		}
	void OnTriggerEnter(Collider other){
		//Check for Colliding Trigger
		if(other.CompareTag("Basketball")){

				//Check if Ball is in
				if( other.gameObject.GetComponent<shootBallArcade>().isItIn==0){
					
					
					consecutiveShots++;
					//Check for Highscore
					if(consecutiveShots>highScore){
						// Shots rise by one per make, so passing the high score means it is
						// exactly one higher: high score 5, sixth shot makes 6.
						highScore=highScore+1;
						highScoreText.text=highScore.ToString ();
						PlayerPrefs.SetInt("highscoreArcade",highScore);
						
					}

					print(consecutiveShots);
					currentScore.text = consecutiveShots.ToString ();
					// Marks the ball so it scores once until returnBall clears the flag.
					other.gameObject.GetComponent<shootBallArcade>().isItIn = 1;
					
				}
				source.PlayOneShot(check);
			}
	}

}
