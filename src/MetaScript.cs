/*
 * Ends the run when anything enters this trigger: it sets GameController's static finish flag,
 * which GameController's Update polls, and plays the finish sound that Start finds by tag.
 */
using UnityEngine;

public class MetaScript : MonoBehaviour {
	public GameController gameController;
	public AudioSource finishSound;
	void Start () {
		GameObject gameControllerObject = GameObject.FindWithTag ("GameController");
		gameController = gameControllerObject.GetComponent <GameController> ();

		GameObject fSound = GameObject.FindWithTag ("FinishSound");
		finishSound = fSound.GetComponent <AudioSource> ();
	}

	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider other) {
		GameController.downHillEnds = true;
		finishSound.Play ();
	}
}
