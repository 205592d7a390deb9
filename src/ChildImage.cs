using UnityEngine;

/// <summary>
/// The child's picture with the star count beside it, under the top menu.
/// </summary>
public class ChildImage : MonoBehaviour {
	
	public TextMesh starCount;
	public GameObject starImage;
	
	public void disableStarCountAndImage() {
		starCount.gameObject.SetActive(false);
		starImage.SetActive(false);
	}
}
