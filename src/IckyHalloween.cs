/*
 * Patrols the character back and forth along x between -8 and 8 with iTween, turning at each end,
 * and sends it running toward any finger tap. Patrol is a loop: startMoving tweens to the edge it
 * faces, and the tween's oncomplete calls moveToEndOfScreen, which flips faceDir and calls
 * startMoving again. A chase begins when movementState becomes K_ChasingObject, which stops the
 * patrol tween. The chase tween ends in waitForFallingObject, and objectCollected restarts the
 * patrol.
 */
using UnityEngine;

public class IckyHalloween : MonoBehaviour 
{
	public enum MovementStates
	{
		k_IntroAnim,
		K_Idle,
		K_ChasingObject,
		k_CatchingObject,
		k_WrongAnim,
		k_BunnyIdleAnim_CenterScreenMovement,
		k_BunnyIdleAnim_BunnyMovement
	};
	private enum IckyFaceDirection
	{
		k_Right,
		k_Left
	};
	private enum IckyLookDiretion
	{
		k_LookingFront,
		k_LookingUp
	};
	IckyFaceDirection _faceDir;
	/// <summary>
	/// Each set fires an animator trigger and mirrors the particle. It also negates the label's
	/// current x scale, whatever value is assigned.
	/// </summary>
	IckyFaceDirection faceDir
	{
		get { return _faceDir;}
		set
		{
			_faceDir = value;
			Animator anim = GetComponent<Animator>();
			if(value == IckyFaceDirection.k_Left)
			{
				potParticle.transform.localScale = new Vector3(1f,1f,1f);
				anim.SetTrigger("flipRight");
			}
			else
			{
				potParticle.transform.localScale = new Vector3(-1f,1f,1f);
				anim.SetTrigger("flipLeft");
			}
			
			Vector3 temp = Label.transform.localScale;
			temp.x *= -1;
			Label.transform.localScale = temp;
			}
	}
	float timeToReachEnd;
	MovementStates _movementState;
	public MovementStates movementState
	{
		get {return _movementState;}
		set
		{
			_movementState = value;
			// Stopping the "move" tween here keeps the patrol tween from fighting the chase tween
			// that follows.
			if( _movementState == MovementStates.K_ChasingObject )
				iTween.Stop(gameObject,"move");
			}
	}
	public bool isRightAnimationPlaying = false;
	public GameObject Label;
	public GameObject potParticle;
	public GameObject ollyFace;
	private float velocity = 5f;
	void Awake()
	{
		
	}
	void OnEnable()
	{
		FingerGestures.OnFingerTap += fingerGestureTap;
	}
	void OnDisable()
	{
		FingerGestures.OnFingerTap -= fingerGestureTap;
	}
	
	  private const float MIN_OLLY_POS = -8.0f;
	  private const float MAX_OLLY_POS = 8.0f;
	private void fingerGestureTap(int fingerIndex, Vector2 fingerPos, int tapCount)
	{
	 // The tap is projected at the near clip plane, and only its x is used.
	 Vector3 fingerClickPos = Camera.main.ScreenToWorldPoint(new Vector3(fingerPos.x,fingerPos.y,Camera.main.nearClipPlane));
		// A fixed falling time of 1 second gives a 0.7 second run in runToPosToCollectObject.
		runToPosToCollectObject(fingerClickPos.x,1f);
	}

	
	// Use this for initialization
	void Start () 
	{
		setFaceDirection();
		startMoving();
	}
	public void setlLetter(string letter)
	{
		Label.GetComponent<TextMesh>().text = letter;
	}
	void setFaceDirection ()
	{
		faceDir = IckyFaceDirection.k_Right;
	}
	float distanceBtwPt(float pt)
	{
		float distance = Vector3.Distance(transform.position,new Vector3(pt,transform.position.y,transform.position.z));
		
		return distance;
	}
	
	 void startMoving()
	{
		float distance;
		movementState =  MovementStates.K_Idle;
		if( faceDir == IckyFaceDirection.k_Left)
		{
			distance = distanceBtwPt(MIN_OLLY_POS);
			// Example: at x=0 heading for x=8, distance 8 at velocity 5 gives 1.6 s, so the face
			// trigger fires at 1.3 s.
			timeToReachEnd = distance/velocity;
			iTween.MoveTo(gameObject,iTween.Hash("x",MIN_OLLY_POS,"easeType","easeInOutSine","oncomplete","moveToEndOfScreen","time",timeToReachEnd));
			Invoke("startAnimRight",timeToReachEnd-0.3f);
		}
		else
		{
			distance = distanceBtwPt(MAX_OLLY_POS);
			timeToReachEnd = distance/velocity;
			iTween.MoveTo(gameObject,iTween.Hash("x",MAX_OLLY_POS,"easeType","easeInOutSine","oncomplete","moveToEndOfScreen","time",timeToReachEnd));
			Invoke("startAnimLeft",timeToReachEnd-0.3f);
		}
	}
	 void startAnimRight()
	{
		Animator ollyFaceAnim = ollyFace.GetComponent<Animator>();
		ollyFaceAnim.SetTrigger("rightMovementEnded");
	}
	
	void startAnimLeft()
	{
		Animator ollyFaceAnim = ollyFace.GetComponent<Animator>();
		ollyFaceAnim.SetTrigger("leftMovementEnded");
	}
	
	 void moveToEndOfScreen()
	{
		if (faceDir == IckyFaceDirection.k_Left)
		{
			faceDir = IckyFaceDirection.k_Right;
		}
		else
		{
			faceDir = IckyFaceDirection.k_Left;
		}
		// The direction flips first, so startMoving heads for the opposite edge.
		startMoving();
	}
	void waitForFallingObject()
	{
		movementState = MovementStates.k_CatchingObject;
	}
	/// <summary>
	/// Returns the tap x offset by 2.280558 toward the character's side, turning to face the tap if
	/// needed. For example, at x=0 facing left with a tap at 5, it turns right and returns
	/// 2.719442. A tap exactly at the current x matches no branch and returns 0.
	/// </summary>
	float faceTowardDestination(float posX)
	{
		float destinationPt = 0f;
		if( faceDir == IckyFaceDirection.k_Left && posX > transform.position.x)
		{
			faceDir = IckyFaceDirection.k_Right;
			destinationPt = posX - 2.280558f;
			
		}
		else if( faceDir == IckyFaceDirection.k_Right && posX < transform.position.x)
		{
			faceDir = IckyFaceDirection.k_Left;
			destinationPt = posX + 2.280558f;
			
		}
		else if( faceDir == IckyFaceDirection.k_Left && posX < transform.position.x)
		{
			destinationPt = posX + 2.280558f;
			
		}
		else if( faceDir == IckyFaceDirection.k_Right && posX > transform.position.x)
		{
			destinationPt = posX - 2.280558f;
		}	
		return destinationPt;
	}
	public void runToPosToCollectObject(float posX,float timeOfFalling)
	{
		movementState = MovementStates.K_ChasingObject;
		float destinationPt = faceTowardDestination(posX);
		Debug.Log("originalPos "+posX+"destinationPos "+destinationPt);
		float runTime;
		
			// The run ends 0.3 s before the fall time.
			runTime = timeOfFalling-0.3f;
		// Drops the pending end-of-patrol face trigger so it cannot fire mid-chase.
		CancelInvoke();
		iTween.MoveTo(gameObject,iTween.Hash("x",destinationPt,"easeType","easeInOutSine","oncomplete","waitForFallingObject","time",runTime));
		isRightAnimationPlaying = true;
		
	}
	public void objectCollected()
	{
		// Patrol resumes toward whichever edge the character now faces.
		startMoving();
		isRightAnimationPlaying = false;
	}
}
