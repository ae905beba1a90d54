using UnityEngine;
using System.Collections;

//This one deals with calculations for the throw once the player has finished.
public class BallScript : TouchLogic {
	
	bool IsResetting;
	public int count;
	public bool BallInHand = true;
	public int Difficulty;
	public GameObject message1;
	public Vector2 CumuloSpeed = new Vector2(0, 0);
	int throwcount;
	
	private Vector2 distanceMeasuredInScreenWidths = new Vector2();
	public Vector2 speedMeasuredInScreenWidthsPerSecond = new Vector2();
	// Get the difficulty and decide on advert
	void Start () {
		Difficulty = PlayerPrefs.GetInt ("Difficulty");
		AdController.instance.DisplayAd ();

	}
	
	void FixedUpdate(){
		//If you have the ball in your hands, dont use physics to move it
		
		if (BallInHand) {
			rigidbody.useGravity = false;
		} else {
			rigidbody.useGravity = true;
		}
		
	}
	
	/// <summary>
	/// Four accepted move samples build up the throw; the next move event fires it, and later moves
	/// are ignored until Reset zeroes count.
	/// </summary>
	public override void OnTouchMovedAnywhere () {
		// Calculate the horizontal and vertical distances in terms of screen widths
		distanceMeasuredInScreenWidths = Input.touches[0].deltaPosition / Screen.width;
		
		// And our speed ...
		speedMeasuredInScreenWidthsPerSecond = distanceMeasuredInScreenWidths / Input.touches[0].deltaTime;
		// A zero frame time gives no usable speed, so the sample is skipped.
		if ( Input.touches[0].deltaTime == 0)
			 return;
	//Limit inputs from one singular touch
		if (count < 4) {
			if (Difficulty == 0)
			{
					//Require a full swipe
					if ( speedMeasuredInScreenWidthsPerSecond.y < 2.8 )
					{
							Debug.Log("Swipe Faster!");
							message1.SetActive (true);
							return;
					}
				
				// Each passing sample adds between 4.5 and 5.7, so four samples give y of 18 to
				// 22.8; x keeps only the last sample.
				CumuloSpeed.y+= Mathf.Clamp (speedMeasuredInScreenWidthsPerSecond.y, 4.5f, 5.7f);
				CumuloSpeed.x = speedMeasuredInScreenWidthsPerSecond.x * 20;
			}
			else if (Difficulty == 1)
			{
					if ( speedMeasuredInScreenWidthsPerSecond.y < 3.4 )
					{
							Debug.Log("Swipe Faster!");
							message1.SetActive (true);
							return;
					}
				
					CumuloSpeed.y+= Mathf.Clamp (speedMeasuredInScreenWidthsPerSecond.y, 4.0f, 6.4f);
					CumuloSpeed.x = speedMeasuredInScreenWidthsPerSecond.x * 55;
			}
			else
			{
					if ( speedMeasuredInScreenWidthsPerSecond.y < 3.5 )
					{
							Debug.Log("Swipe Faster!");
							message1.SetActive (true);
							return;
					}

					CumuloSpeed.y+= Mathf.Clamp (speedMeasuredInScreenWidthsPerSecond.y, 3.5f, 6.8f);
					CumuloSpeed.x = speedMeasuredInScreenWidthsPerSecond.x * 65;
			}
			
			count++;
		} else if (count == 4) {
			//Add the speed inputs to the throw force ( Good feeling)
			ScoreKeeper.instance.AddThrow();
			AddThrowForce(CumuloSpeed);
			count++;
		}
		
	}
	
	//Apply speed and random torque
	void AddThrowForce(Vector2 speed){
		BallInHand = false;
		// Y speed is the amount of throw at first, becasue y is vertical
		rigidbody.AddForce (new Vector3 (-speed.y*14f, speed.y*22f, (speed.x)));
		throwcount++;
		// Integer ranges exclude the upper bound, giving -15 to 14 and 90 to 119.
		int i = Random.Range (-15, 15);
		int j = Random.Range (-15, 15);
		int k = Random.Range (90, 120);
		
		rigidbody.AddTorque (new Vector3 (i, j, -k));
	}
	//Collision discovery: respawn shortly after hitting the finish.
	void OnCollisionEnter(Collision other){
		// Pitch varies from 1.00 to 1.07.
		int i = Random.Range (100, 108);
		audio.pitch = i / 100f;
		if (ScoreKeeper.instance.sound == 1)
			audio.Play ();
		// IsResetting keeps repeated hits during the wait from starting another reset.
		if (other.collider.tag == "Finish" && !IsResetting) {
			StartCoroutine (Reset ());

		}
	}
	//Reset position - mention the advert after 5 throws
	IEnumerator Reset(){
		IsResetting = true;
		yield return new WaitForSeconds (3f);
		// Checked once per reset, so the ad shows on every fifth throw.
		if (throwcount == 5) {
				throwcount = 0;
				AdController.instance.DisplayAd();
		}
		rigidbody.velocity = Vector3.zero;
		rigidbody.angularVelocity = Vector3.zero;
		BallInHand = true;
		count = 0;
		CumuloSpeed = Vector2.zero;
		transform.position = new Vector3 (-3.8f, 1.662f, 0);
		IsResetting = false;
	}

}
