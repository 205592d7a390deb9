using UnityEngine;

//
// AGButtonStateImage extends Unity behaviour to swap the button texture on finger collisions
//

public class AGButtonStateImage : MonoBehaviour
{
	//
	// Private and public fileds
	//
	
	public string imagePath;
	/// <summary>
	/// When true the touched collider must be this object; when false it must be the parent's.
	/// </summary>
	public bool hasCollider;
	
	private Texture2D originalTexture;
	private Texture2D pressedTexture;	
	
	/// <summary>
	/// On disabling remove finger gestures delegaters
	/// </summary>
	void OnDisable() 
	{
		FingerGestures.OnFingerDown -= new FingerGestures.FingerDownEventHandler( FingerGesturesOnFingerDown );
		FingerGestures.OnFingerUp -= new FingerGestures.FingerUpEventHandler( FingerGesturesOnFingerUp );
		FingerGestures.OnFingerMove -= new FingerGestures.FingerMoveEventHandler( FingerGesturesOnFingerMove );		
	}
	
	/// <summary>
	/// On enabling install finger gestures delegaters
	/// </summary>
	void OnEnable() 
	{
		FingerGestures.OnFingerDown += new FingerGestures.FingerDownEventHandler( FingerGesturesOnFingerDown );
		FingerGestures.OnFingerUp += new FingerGestures.FingerUpEventHandler( FingerGesturesOnFingerUp );	
		FingerGestures.OnFingerMove += new FingerGestures.FingerMoveEventHandler( FingerGesturesOnFingerMove );
	}
	
	/// <summary>
	/// At the start load textures
	/// </summary>
	void Start()
	{
		// The pressed image is loaded from Resources at imagePath and the current texture is kept
		// so it can be restored on release.
		pressedTexture=Resources.Load(imagePath) as Texture2D;
		originalTexture=gameObject.renderer.material.mainTexture as Texture2D;
	}
	
	/// <summary>
	/// Raises the finger gesture on finger down event with texture change.
	/// </summary>
	/// <param name='fingerIndex'>
	/// Finger index.
	/// </param>
	/// <param name='fingerPos'>
	/// Finger position in 2D window
	/// </param>
	private void FingerGesturesOnFingerDown( int fingerIndex, Vector2 fingerPos ) {
		
		GameObject go = PickObject( fingerPos );
		
		if( go == null )
		{
			return;
		}
		
		if (hasCollider && go == gameObject)
		{
			gameObject.renderer.material.mainTexture=pressedTexture;
		}
		
		
		if((!hasCollider && go.transform == gameObject.transform.parent ))
		{
			gameObject.renderer.material.mainTexture=pressedTexture;
		}
	}
	
	/// <summary>
	/// Raises the finger gesture on finger up event.
	/// </summary>
	/// <param name='fingerIndex'>
	/// Finger index.
	/// </param>
	/// <param name='fingerPos'>
	/// Finger position in 2D window
	/// </param>
	/// <param name='timeHeldDown'>
	/// Time held down.
	/// </param>
	private void FingerGesturesOnFingerUp( int fingerIndex, Vector2 fingerPos, float timeHeldDown ) {
		
		// Any finger lift or move restores the original texture, whatever was touched.
		gameObject.renderer.material.mainTexture=originalTexture;
		
	}
	/// <summary>
	/// Raises the finger gesture on finger move event.
	/// </summary>
	/// <param name='fingerIndex'>
	/// Finger index.
	/// </param>
	/// <param name='fingerPos'>
	/// Finger position in 2D window
	/// </param>	
	private void FingerGesturesOnFingerMove( int fingerIndex, Vector2 fingerPos ) {
		
		gameObject.renderer.material.mainTexture=originalTexture;
		
	}
	/// <summary>
	/// Picks the object with raycat.
	/// </summary>
	/// <returns>
	/// The object.
	/// </returns>
	/// <param name='screenPos'>
	/// Screen position.
	/// </param>	
	private GameObject PickObject( Vector2 screenPos ) {
		// Only the first hit on the main camera's ray is returned, or null when nothing is hit.
		Ray ray = Camera.main.ScreenPointToRay( screenPos );
		RaycastHit hit;
		if ( Physics.Raycast( ray, out hit ) ) {
			return hit.collider.gameObject;
		}

		return null;
	}
	
}
