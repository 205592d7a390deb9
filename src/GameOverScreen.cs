using UnityEngine;
using System.Collections;

public class GameOverScreen : MonoBehaviour {

	public TextMesh currentScoreText;
	public TextMesh bestScoreText;


	// Use this for initialization
	void Start () {
		// LoadGameOVer saves the best score before creating this screen, so the value includes
		// this run.
		int bestScore = PlayerPrefs.GetInt ("BestScore");
		bestScoreText.text = string.Empty + bestScore;
		// Requires a GameController on the main camera.
		GameController gc = Camera.main.GetComponent<GameController> ();
		int currentScore = gc.getPlayerScores ();
		currentScoreText.text = string.Empty + currentScore;
		// Starts above the view and slides down at 10 units/s until below 0.63. It may overshoot
		// by one frame's step.
		this.gameObject.transform.position = new Vector3 (transform.position.x, 5, -100);
		StartCoroutine ("MoveToOrigional");
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown (0)) {
			Vector3 screenPosVector = Input.mousePosition;
			GameObject touchedObj = PickObject(new Vector2(screenPosVector.x,screenPosVector.y));
			if(touchedObj != null && touchedObj.name == "PlayBTN"){
				// Reloading the scene is the restart.
				Application.LoadLevel("TimberMan");
			}
		}
	}

	GameObject PickObject( Vector2 screenPos  ) {
		// Cast a ray through the mouse position into the 3d world to see if the ray intersects with either a 3d or a 2d sprite GameObject.
		// Cannot 3d collider + 2d collider on same GameObject
		
		// 3d
		Ray rRay = Camera.main.ScreenPointToRay ( screenPos );
		RaycastHit rHit;
		// A 3D hit takes priority over a 2D one.
		if( Physics.Raycast (rRay, out rHit) ) {
			return rHit.collider.gameObject;
		}		
		
		// 2d
		var rHit2 = Physics2D.Raycast( Camera.main.ScreenToWorldPoint( new Vector3( screenPos.x, screenPos.y, 0.0f ) ), Vector2.zero );
		if( rHit2.collider != null ) {
			return rHit2.collider.gameObject;
		}
		
		return null;
	}

	IEnumerator MoveToOrigional(){
		while (transform.position.y >= 0.63f) {
			transform.position = new Vector3(transform.position.x,transform.position.y - Time.deltaTime*10,transform.position.z);
			yield return null;
		}
	}
}
