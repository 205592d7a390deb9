using UnityEngine;

/// <summary>
/// The top menu on the main camera: the home button's images, the path of the child-image prefab,
/// and the child image that the games hide and show again.
/// </summary>
public class AGTopMenu : MonoBehaviour {
	
	// Set at the app's start from AGGameSeparate.homeButtonImage.
	public static string TopMenuImage = AGGameSeparate.homeButtonImage;
	public static string TopMenuSelectedImage = AGGameSeparate.homeButtonImage;
	public static string ChildImagePrefabPath = "HomeScreen/Prefabs/StarCountChildImage";
	
	public GameObject childImage;
}
