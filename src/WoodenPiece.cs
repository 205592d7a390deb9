/*
 * The bottom piece after a chop. Its Branch collider is destroyed right away so the branch can no
 * longer trigger the player. If the player's collider still exists, the piece is tweened 12 units
 * sideways and 4 up over 2 s while turning 180° over 1.5 s, in the direction opposite the player.
 * The object is destroyed after 0.6 s either way.
 */
using UnityEngine;

public class WoodenPiece : MonoBehaviour {

	bool isRightPosition;

	public void runRotationAnimation(bool isRight){
		isRightPosition = isRight;
		removeCollider ();
		Invoke ("selfDestroy", 0.6f);
	}

	void selfDestroy () {
		Destroy (this.gameObject);
	}

	void removeCollider(){
		Transform myChild = this.transform.FindChild ("Branch");
		if (myChild != null) {
			BoxCollider2D collider = myChild.gameObject.GetComponent<BoxCollider2D> ();
			Destroy (collider);
		}

		TimberPlayer player = FindObjectOfType<TimberPlayer> ();
		if (player.GetComponent<BoxCollider2D> () == null) {
			return;
		}

		if (isRightPosition) {
			iTween.MoveTo (this.gameObject, new Vector3 (12, this.gameObject.transform.position.y+4, 0), 2);
			iTween.RotateTo (this.gameObject, iTween.Hash ("islocal", true, "rotation", new Vector3 (0, 0, 180), "time",
			                                              1.5f));
		}
		else {
			iTween.MoveTo (this.gameObject, new Vector3 (-12, this.gameObject.transform.position.y+4, 0), 2);
			iTween.RotateTo (this.gameObject, iTween.Hash ("islocal", true, "rotation", new Vector3 (0, 0, -180), "time",
			                                              1.5f));
		}
	}
}
