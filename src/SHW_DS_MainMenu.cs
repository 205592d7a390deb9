/*
 * Builds a one-page scrolling menu of shape icons and forwards taps on them to the game
 * controller. CreateMenuWithShapes lays up to twelve icons on a 1280×800 page in a four-column
 * grid, wraps the page in a horizontal ICC_ScrollLayer and subscribes OnScrollTap to its tap
 * event. A tap on an opaque icon sends its 1-based list position to selectShapeFromMenu and slides
 * the menu upward; when that slide ends, the top menu's child image is shown again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SHW_DS_MainMenu : MonoBehaviour
{
	private System.Collections.ArrayList _shapesArray;

	public SHW_DS_GameController gameController;

	private ICC_ScrollLayer scrollLayer;

	public int currentLevelPlayed { get; set; }

	public bool ISCategoryComplete { get; set; }

	void OnEnable()
	{
		// The scroll layer exists only after CreateMenuWithShapes has run, so the first enable
		// subscribes nothing; that method subscribes the handler itself.
		if (scrollLayer != null)
		{
			scrollLayer.OnICCScrollDidTapOnGameObject += OnScrollTap;
		}
	}

	void OnDisable()
	{
		if (scrollLayer != null)
		{
			scrollLayer.OnICCScrollDidTapOnGameObject -= OnScrollTap;
		}
	}

	public void disableChildImageObject()
	{
		AGTopMenu topMenu = Camera.main.camera.GetComponent<AGTopMenu>();
		topMenu.childImage.SetActive(false);
	}
	public void CreateMenuWithShapes(ArrayList shapesArray)
	{
		// The menu is built once; later calls return without reading the new list.
		if (scrollLayer != null)
			return;
		int levelPlayed = currentLevelPlayed;
		_shapesArray = shapesArray;
		Vector2 startPointRow1 = new Vector2(180, 540);
		Vector2 startPointRow2 = new Vector2(180, 360);
		Vector2 startPointRow3 = new Vector2(180, 180);
		float hGap = 210;
		int shapeCountPerPage = 12;
		int pageCount = 1;
		var pages = new List<ICC_Page>();
		bool stateOfShapeMenu = ISCategoryComplete;
		for (int page = 0; page < pageCount; page++)
		{
			int shapeIndex = page * shapeCountPerPage;
			int pageEnd = (page + 1) * shapeCountPerPage;

			int row = 0;
			int col = 0;
			var rowStartPoint = startPointRow1;
			Vector3 currentPoint = rowStartPoint;

			ICC_Page tPage = ICC_Page.CreatePage();
			tPage.width = 1280;
			tPage.height = 800;
			// Icon i goes to column i % 4 of rows starting at y 540, 360 and 180, spaced 210
			// apart; e.g. index 5 lands at (390, 360) before Cocos2dToUnity converts it.
			while (shapeIndex < _shapesArray.Count && shapeIndex < pageEnd)
			{
				var shapeFileName = _shapesArray[shapeIndex] as string;

				GameObject sprite = null;
				var texture = LoadLocalGame.getAssetAccordingToAvailableResource(
					SHW_DS_Constants._NewSkin_Shapes_Menu_Icons+"Icons_" + shapeFileName) as Texture2D;
				sprite = sprite.CreateSpriteWithTexture2D(shapeFileName, texture, true, true);
				sprite.SetShader("Unlit/UnlitAlphaWithFade");
				sprite.SetOpacity(1);
				sprite.transform.parent = tPage.transform;
				sprite.tag = "SHW_Shapes";

				if (col == 0)
				{
					sprite.transform.localPosition = currentPoint.Cocos2dToUnity();
				}
				else
				{
					sprite.transform.localPosition = (currentPoint + new Vector3(col * hGap, 0)).Cocos2dToUnity();
				}
				col++;
				if (col > 3)
				{
					row++;
					
					col = 0;
					if (row == 1)
						currentPoint = startPointRow2;
					else if (row == 2)
						currentPoint = startPointRow3;
				}
				shapeIndex++;
			}

			pages.Add(tPage);
		}
		
		if (scrollLayer == null)
		{
			scrollLayer = ICC_ScrollLayer.CreateScrollLayer("MenuScroll", pages.ToArray(), 1280, 800, Vector3.zero, ICC_ScrollLayer.ICCScrollType.kICCScrollTypeHorizontal, 0);
			scrollLayer.transform.parent = transform;
			scrollLayer.isTouchEnabled = false;
			scrollLayer.transform.localPosition = new Vector3(0, 0, -1);
			scrollLayer.OnICCScrollDidTapOnGameObject += OnScrollTap;
		}
		
	}

	//The event handler for scroll tap
	public void OnScrollTap(ICC_ScrollLayer tempScrollLayer, GameObject tempObject)
	{

		// Taps on nothing, or on icons whose alpha is below 1, are ignored.
		if (tempObject == null || (tempObject != null && tempObject.renderer.material.color.a < 1))
			return;

		
		if (tempObject.tag == "SHW_Shapes")
		{
			// IndexOf matches the GameObject name, which CreateMenuWithShapes set to the shape
			// file name; a name not in the list gives -1, so 0 is passed.
			var selectedShapeIndex = _shapesArray.IndexOf(tempObject.name);
			gameController.selectShapeFromMenu(selectedShapeIndex + 1);
			animateToTop();
		}
	}

	public void enableChildImageAndMenuButton()
	{
		AGTopMenu topMenu = Camera.main.camera.GetComponent<AGTopMenu>();
		topMenu.childImage.SetActive(true);
	}

	public void animateToTop()
	{
		// iTween finds the oncomplete handler by method name, so renaming
		// enableChildImageAndMenuButton silently drops the callback.
		iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(0, 800, -475), "time", 0.5f,"oncomplete","enableChildImageAndMenuButton","oncompletetarget",gameObject, "easetype", iTween.EaseType.linear));
	}
}
