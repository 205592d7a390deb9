/*
 * The chopping player. flipPosition mirrors the parent's x position and scale to switch sides, and
 * GameController compares against the parent's scale sign. Any 2D trigger contact, or a "gameOver"
 * message sent by GameController when time runs out, destroys the player's BoxCollider2D. That
 * removal is what GameController and WoodenPiece check to stop chopping. The method then stops the
 * music, plays the death sound and animation, and asks the controller to wind down.
 */
using UnityEngine;

public class TimberPlayer : MonoBehaviour {

	Animator animController;
	AudioSource source;
	GameController controller;

	// Use this for initialization
	void Start () {
		source = this.gameObject.GetComponent<AudioSource> ();
		animController = this.gameObject.GetComponent<Animator>();
		controller = Camera.main.GetComponent<GameController> ();
	}

	public void runAnimation(){
		AudioClip chopClip = (AudioClip)LoadLocalGame.getAssetAccordingToAvailableResource ("Timberman/Sounds/timberman_chop");
		source.clip = chopClip;
		source.Play();
		animController.SetTrigger ("hitAnimation");

	}

	public void flipPosition(){
		transform.parent.position = new Vector3(transform.parent.position.x*-1,transform.parent.position.y,transform.parent.position.z);
		transform.parent.localScale = new Vector3(transform.parent.localScale.x*-1,transform.parent.localScale.y,transform.parent.localScale.z);
	}

	void OnTriggerEnter2D(Collider2D collider){
		gameOver ();
	}

	void gameOver(){
		BoxCollider2D collider = this.gameObject.GetComponent<BoxCollider2D> ();
		Destroy (collider);
		controller.stopBackGroundMusic ();
		AudioClip soundClip = (AudioClip)LoadLocalGame.getAssetAccordingToAvailableResource ("Timberman/Sounds/Action_Dead");
		source.clip = soundClip;
		source.Play ();
		runDeadAnimation ();
		controller.restartGame ();
	}

	void runDeadAnimation () {
		Animator animController = this.gameObject.GetComponent<Animator> ();
		animController.SetTrigger ("deadAnimation");
	}
}
