using UnityEngine;


public class returnTheBallArcade : MonoBehaviour {

	public GameObject[] balls;

	//Make the next Ball active and return it to be shot
	public void changeActiveBall(){
		for (int i = 0; i < balls.Length; i++) {
			if (balls[i].GetComponent<shootBallArcade>().activeBall == 1){
				shootBallArcade next = balls[(i + 1) % balls.Length].GetComponent<shootBallArcade>();
				next.activeBall = 1;
				next.returnBall();
				return;
			}
		}
	}

}
