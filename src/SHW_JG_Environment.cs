/*
 * Holds inspector-set background materials and sprite; Start and Update do nothing.
 */
using UnityEngine;

public class SHW_JG_Environment : MonoBehaviour
{
	public Material[] backgroundMaterials;
	
	public GameObject BackgroundSprite;
	
	void Start ()
	{
	}
		
	void Update ()
	{
	}
}
