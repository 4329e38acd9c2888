using UnityEngine;
using System.Collections;

public class SpeedByContact : MonoBehaviour 
{
	private const float regularSpeed = 30;

	private const float boostedSpeed = 50;

	CarControl mCar;

	public CarMain currentCar; //Populated in Unity Editor, assing it to the car here, e.g. the car you created
	void Start () {
		mCar = currentCar.getSelectedCar(); //Get the selected car
	}

	/// <summary>
	/// Each pickup raises the top speed for ten seconds, then resets it to 30 and destroys itself.
	/// Overlapping pickups do not stack; the first to finish resets the speed.
	/// </summary>
	IEnumerator OnTriggerEnter (Collider other) {
		mCar.maxSpeed = boostedSpeed; 
		yield return new WaitForSeconds(10.0f); 
		RevertSpeed ();
		Destroy (gameObject);
	}
	
	void RevertSpeed (){ 
		mCar.maxSpeed = regularSpeed;
	}
}
