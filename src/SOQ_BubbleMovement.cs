/*
 * Records the object's starting height and picks random bobbing parameters: a travel of 5 to 14
 * units, a speed of 2.0 to 2.9, and a horizontal sign of -1 or +1 with equal odds.
 */
using UnityEngine;

public class SOQ_BubbleMovement : MonoBehaviour
{

		float movemnetLenght, movemnetLenghtX;
		float busY;
		int speed = 1;
		bool isGoingDown=true;
		float upDownMovementSpeed=0.07f;
		short randomFactorX ;
		SOQ_MainGameController gameManager;

	// Use this for initialization
	void Start ()
	{
				busY = transform.position.y;
						addRandomFactor();


	}

		void addRandomFactor()
		{
				movemnetLenght = UnityEngine.Random.Range (5, 15);
				upDownMovementSpeed = (UnityEngine.Random.Range (20, 30))*0.1f;
				if (UnityEngine.Random.Range (0,2)==0) {
						randomFactorX=-1;
				}else {
						randomFactorX=1;
				}
		}
}
