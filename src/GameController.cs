/*
 * Runs a tap-to-chop game against a countdown timer. Start builds a stack of wood pieces, and each
 * accepted tap may move the player to the other side, then scores, adds time, sends the bottom
 * piece off and adds a new piece on top. Update drains the timer and resizes the progress bar.
 * When time runs out, or the player's collider is removed, restartGame leads to the best-score
 * update and the game-over prefab. The player's BoxCollider2D doubles as the "still alive" flag
 * checked here and by TimberPlayer and WoodenPiece.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameController : MonoBehaviour {

	public TextMesh currentScoreText;
	public GameObject progressBar;
	public GameObject progressBarContainer;
	List<GameObject> woodenPieces = new List<GameObject>();

	int currentScore;
	/// <summary>
	/// Number of pieces kept in the stack at all times; each chop adds one and removes one.
	/// </summary>
	int totalStumpsOneTime = 15;
	bool allowTouch;
	bool shouldBranch;
	bool mustBranch;
	float remainingTime;
	float maxTime = 7.5f;
	bool gamePaused = true;
	float woodSize = 1.2f;
	public TimberPlayer player;

	void Start () 
	{
		// Gesture handlers are hooked up a quarter second after Start, so taps in that window are
		// ignored.
		Invoke("RegisterFingerGestureEvents",0.25f);
		remainingTime = maxTime;
		allowTouch = true;

		// Pieces sit woodSize apart starting at y = -4.3: index 0 at -4.3, index 14 at 12.5.
		for (int i=0; i<totalStumpsOneTime; i++) {
			GameObject stump = generateRandomWoodPiece ();
			woodenPieces.Add (stump);
		}
	}

	   
	void RegisterFingerGestureEvents()
	{
		FingerGestures.OnFingerDown += FingerGestures_OnFingerTap;
	}

	void DisableFingerGestureEvents(){
		FingerGestures.OnFingerDown -= FingerGestures_OnFingerTap;
	}

	void FingerGestures_OnFingerTap (int fingerIndex, Vector2 fingerPos)
	{
		// The first tap on a fresh game (full timer) unpauses it. After game over the timer is
		// below max, so taps stay ignored.
		if (gamePaused && remainingTime == maxTime) {
			gamePaused = false;
		}

		if (gamePaused) {
			return;
		}

		if (allowTouch) {
			Vector3 screenPosVector = Input.mousePosition;
			// The screen point is mirrored on both axes before conversion, so the side test below
			// uses the mirrored x.
			Vector3 worldPos = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width - screenPosVector.x, Screen.height - screenPosVector.y,Camera.main.transform.position.z - 2));
			
			// A tap on the side the player currently occupies (same x sign) moves the player
			// across.
			if(worldPos.x > 0 && player.transform.position.x > 0 || worldPos.x < 0 && player.transform.position.x < 0){
				player.flipPosition();
				
				GameObject pieceIWillTouch = woodenPieces[0];
				// After the move, a bottom piece mirrored against the player's side that carries a
				// Branch child cancels this chop.
				if(pieceIWillTouch.transform.localScale.x < 0 && player.transform.parent.localScale.x > 0 || pieceIWillTouch.transform.localScale.x > 0 && player.transform.parent.localScale.x < 0){
					Transform branch = pieceIWillTouch.transform.FindChild("Branch");
					if(branch != null){
						return;
					}
				}
			
			} 

			StartCoroutine("GoForHitting");
		}
		
	}

	IEnumerator GoForHitting(){
		// Hits only count while the player still has its collider.
		if(player.GetComponent<BoxCollider2D>() != null){
			remainingTime += 0.25f;
			// Each hit adds 0.25 s, capped at maxTime: 7.4 becomes 7.65 and is clamped to 7.5.
			if(remainingTime > maxTime){ remainingTime = maxTime;}
			currentScore++;
			currentScoreText.text = string.Empty+currentScore;
			// Further taps are blocked until moveDown runs 0.1 s later.
			allowTouch = false;
			// The new piece is generated before the bottom one is removed, so Count is 15 and it
			// spawns at 15 × 1.2 − 4.3 = 13.7. moveDown then drops it to 12.5, the top slot.
			GameObject stump = generateRandomWoodPiece();
			woodenPieces.Add(stump);
			GameObject firstPiece = woodenPieces[0];
			woodenPieces.Remove(firstPiece);
			WoodenPiece woodScript = firstPiece.GetComponent<WoodenPiece>();
			// The piece flies away from the player: x < 0 means it flies to the right.
			woodScript.runRotationAnimation(player.transform.position.x < 0);
			player.runAnimation();		
			Invoke("moveDown",0.1f);
		}
		yield return null;
	}

	void OnEnable(){
		AGUtility.setOrientationPortrait ();
	}

	void OnDisable(){
		AGUtility.setOrientationLandscape ();
		DisableFingerGestureEvents ();
	}
	
	// Update is called once per frame
	void Update () {

		if (gamePaused) {
			return;
		}

		remainingTime -= Time.deltaTime;

		if (remainingTime < 0) {
			progressBar.transform.localScale = new Vector3(0f, progressBar.transform.localScale.y, progressBar.transform.localScale.z);
			gamePaused = true;
			player.SendMessage("gameOver");
		} else {
			// Bar width is 0.75 × remaining/max and shifts left as time drains. At half time the
			// width is 0.375 and x ≈ −0.83.
			progressBar.transform.localScale = new Vector3(0.75f*remainingTime/maxTime, progressBar.transform.localScale.y, progressBar.transform.localScale.z);
			progressBar.transform.position = new Vector3(-2.2125f*(1f - 1f*remainingTime/maxTime)*0.75f, progressBar.transform.position.y, progressBar.transform.position.z);
		}

	}

	public int getPlayerScores(){
		return currentScore;
	}

	void moveDown(){

		foreach(GameObject g in woodenPieces){
			g.transform.Translate(new Vector3(0,-woodSize,0));
		}
		allowTouch = true;
	}

	GameObject generateRandomWoodPiece(){

		// The height comes from the current stack count, so the piece is placed one slot above the
		// last one.
		float pos = woodenPieces.Count*woodSize;
		string woodPath = "Timberman/Prefabs/WoodPiece";
		// Branching alternates. A piece after a branch, or the first piece, is always plain. The
		// next piece branches if the draw is over 500 (499 of 1000 values). If it does not,
		// mustBranch forces a branch on the piece after. So no two branches are adjacent, and
		// plain runs are one or two pieces long.
		if (shouldBranch) {
			int branchRandomValue = Random.Range(0, 1000);
			if (branchRandomValue>500 || mustBranch){
				// Appends the digit 1 to the prefab path to pick the branched prefab.
				woodPath+= 1;
				shouldBranch = false;
				mustBranch = false;
			} else {
				mustBranch = true;
			}
		} else {
			shouldBranch = true;
		}

		GameObject newWoodPiece = Instantiate (LoadLocalGame.getAssetAccordingToAvailableResource (woodPath)) as GameObject;
		newWoodPiece.transform.position = new Vector3 (0, pos-4.3f,-5);

		// An independent draw mirrors about half the pieces, giving them scale x = −1 and the
		// flipped sprite.
		if (Random.Range (0, 1000) > 500) {
			SpriteRenderer renderer = newWoodPiece.GetComponent<SpriteRenderer> ();
			renderer.sprite = LoadLocalGame.getAssetAccordingToAvailableResource<Sprite> ("Timberman/Textures/BW_StumpFlip");
			newWoodPiece.transform.localScale = new Vector3 (-1, 1, 1);
		}

		return newWoodPiece;
	}

	public void restartGame () {
		gamePaused = true;
		// The bar objects are destroyed here, which is why Update must stop first by setting
		// gamePaused above.
		Destroy (progressBar);
		Destroy (progressBarContainer);
		Invoke ("LoadGameOVer", 1f);

	}

	void LoadGameOVer () {
		playMenuSound ();
		// PlayerPrefs returns 0 when "BestScore" is unset, so any positive score is saved the
		// first time.
		int bestScore = PlayerPrefs.GetInt ("BestScore");
		if (currentScore>bestScore) {
			bestScore = currentScore;
			PlayerPrefs.SetInt ("BestScore", bestScore);
		}
		GameObject gameOverObj = Instantiate (LoadLocalGame.getAssetAccordingToAvailableResource ("Timberman/Prefabs/GameOver")) as GameObject;
		Invoke ("RemovePlayer", 0.3f);
	}

	void RemovePlayer () {
		Destroy (player.gameObject);
	}
	
	void playMenuSound(){
		AudioClip soundClip = (AudioClip)LoadLocalGame.getAssetAccordingToAvailableResource ("Timberman/Sounds/Menu_Play");
		AudioSource soundSource = this.gameObject.GetComponent<AudioSource> ();
		soundSource.clip = soundClip;
		soundSource.loop = false;
		soundSource.Play ();
	}

	public void stopBackGroundMusic(){
		AudioSource soundSource = this.gameObject.GetComponent<AudioSource>();
		soundSource.Stop ();
	}

}
