/*
 * Loads a plist file into a Hashtable when the object is constructed and gives out its
 * "wireframes", "shapes" and "menu" entries. A level or menu lookup returns null when its key is
 * missing or holds a different type.
 */
using System.Collections;
using UnityEngine;

public class SHW_JG_Parser
{
	#region PRIVATE_VARIABLES

	Hashtable _plistDataTable;

	#endregion	//PRIVATE_VARIABLES

	public SHW_JG_Parser(string plistPath)
  {
		_plistDataTable = new Hashtable ();
		
		if (PListManager.ParsePListFile(plistPath, ref _plistDataTable))
		{
		}
	}
	
	public Hashtable GetDataForLevelNumber(int levelNumber)
	{
		ArrayList wireframesArray = _plistDataTable["wireframes"] as ArrayList;
		if (wireframesArray == null)
			return null;
		Hashtable levelinfo = wireframesArray[levelNumber] as Hashtable;
		return levelinfo;
	}
	
	public Hashtable GetShapeFrameNames()
	{
		return _plistDataTable ["shapes"] as Hashtable;
	}	
	public ArrayList GetDataForMenu()
	{
		ArrayList data = _plistDataTable ["menu"] as ArrayList;
        // The menu list is cut to its first 16 entries in place, so the stored table keeps the
        // shortened list.
        if (data != null && data.Count > 16)
            data.RemoveRange(16, data.Count - 16);
		return data;
	}	
}
