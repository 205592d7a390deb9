/*
 * Moves the bus up and down. In the Boat non-scrolling skin, Update bobs it every frame between
 * its start height plus or minus 7 units, while goDown and goUp chain 7-unit iTween moves that
 * call each other without end. test relays to the game controller found on the main camera, so
 * Start must run first.
 */
using UnityEngine;

public class SOQ_LiveSeaBus : MonoBehaviour
{
		int speed = 2;
		float busY;
		float movemnetLenght = 7;
		bool isGoingDown=true;
		float upDownMovementSpeed=7;
		SOQ_MainGameController gameManager;

	// Use this for initialization
	void Start ()
	{
				busY = transform.position.y;
				gameManager = Camera.main.GetComponent<SOQ_MainGameController> ();
	}

		void Update ()
		{
				if (SOQ_MainGameController.skin == SOQ_Utils.SOQ_Skins.Boat_NonScrolling) {
						// The bounds check sets the direction, and speed 7 times deltaTime keeps
						// the rate at 7 units per second whatever the frame rate.
						if (transform.position.y>busY+movemnetLenght) {
								isGoingDown=true;
						} else if (transform.position.y<busY-movemnetLenght) {
								isGoingDown=false;
						}
						if (isGoingDown) {
								transform.position=new Vector3 (transform.position.x,
										transform.position.y-upDownMovementSpeed*Time.deltaTime,transform.position.z);
						} else {
								transform.position=new Vector3 (transform.position.x,
										transform.position.y+upDownMovementSpeed*Time.deltaTime,transform.position.z);
						}
				}
		}
	
	
		public void destroyMe ()
		{
				Destroy (gameObject);
		}
	
		public void test ()
		{
				gameManager.reFitBubbleForScrollingMode ();

		}
	
		public void goDown ()
		{
				iTween.MoveTo (gameObject, 
						iTween.Hash ("time", speed,
								"position", new Vector3 (transform.position.x, transform.position.y - movemnetLenght, transform.position.z),
								"easetype", iTween.EaseType.linear,
								"oncompletetarget", gameObject, "oncomplete", "goUp"
						));
		}
	
		public void goUp ()
		{
				iTween.MoveTo (gameObject
						, iTween.Hash ("time", speed,
								"position", new Vector3 (transform.position.x, transform.position.y + movemnetLenght, transform.position.z),
								"easetype", iTween.EaseType.linear,
								"oncompletetarget", gameObject, "oncomplete", "goDown"
						));
		}
}
