using UnityEngine;

//
// AGButtonStateColor extends Unity behaviour to implement changes of button color when finger moves over it
//

public class AGButtonStateColor : MonoBehaviour
{
	//
	// Private and public fileds
	//
	public Color highlightColor;
	/// <summary>
	/// When true the touched collider must be this object; when false it must be the parent's.
	/// </summary>
	public bool hasCollider;
	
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
	/// At the start.
	/// </summary>
	void Start() {
		// The shader is switched at start so the material color can be tinted.
		gameObject.renderer.material.shader = Shader.Find("Transparent/Unlit");
	}
	/// <summary>
	/// Raises the finger gesture on finger down event.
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
		if((hasCollider && go == gameObject))
		{
			
			gameObject.renderer.material.color = highlightColor;
			
		}
		
		
		if((!hasCollider && go.transform == gameObject.transform.parent ))
		{
			gameObject.renderer.material.color = highlightColor;	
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
	
			// Any finger lift resets the color to white, wherever the finger is.
			gameObject.renderer.material.color = new Color(1f,1f,1f,1f);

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
			// Any movement also resets to white, so the highlight holds only while the finger
			// stays put.
			gameObject.renderer.material.color = new Color(1f,1f,1f,1f);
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
		// Only the first hit on the main camera's ray counts; a collider in front hides the
		// button.
		Ray ray = Camera.main.ScreenPointToRay( screenPos );
		RaycastHit hit;
		if( Physics.Raycast( ray, out hit ) )
		{
			return hit.collider.gameObject;
		}
		return null;
	}
	
}
