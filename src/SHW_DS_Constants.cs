/*
 * Holds the Resources folders and one prefab path that the Drawing Shapes code joins with file
 * names. Every folder ends in a slash so a name can follow directly, and _newColorObjPath is the
 * colour button prefab's full path.
 */
using UnityEngine;

/// <summary>
/// Resources paths of the Drawing Shapes game.
/// </summary>
public class SHW_DS_Constants
{
	public const string _prefabsPath = "SHW_DrawingShapes/Prefabs/";
	public const string _soundsPath = "SHW_DrawingShapes/Sounds/";
	public const string _optionsImagesPath = "SHW_DrawingShapes/Options/";
	public const string _NewSkinShapes = "SHW_DrawingShapes/NewSkin/Shapes/";
	public const string _NewSkin_Shapes_Menu_Icons = "SHW_DrawingShapes/NewSkin/MenuIcons/";
	public const string _Shapes_1_10 = "SHW_DrawingShapes/Shapes_1_10/";
	public const string _Shapes_1_10_Text = "SHW_DrawingShapes/Shapes_1_10_Text/";
	public const string _newColorImagesPath = "SHW_DrawingShapes/Colors/";
	public const string _newColorObjPath = "SHW_DrawingShapes/Prefabs/ColorButton";
}
