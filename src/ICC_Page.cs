using UnityEngine;

/// <summary>
/// One page of an ICC_ScrollLayer: a holder the menus fill with items placed around its centre.
/// pageNo counts from 1 once the page is in a layer.
/// </summary>
public class ICC_Page : MonoBehaviour
{
	public float width;
	public float height;
	public int pageNo;

	public static ICC_Page CreatePage()
	{
		return new GameObject("Page").AddComponent<ICC_Page>();
	}
}
