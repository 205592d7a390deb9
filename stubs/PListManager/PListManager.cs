// Stand-in for the plist reader script (PListManager), written from its callers: it hands the
// plist text on to the plist-cil package and gives the result back in the engine scripts' types
// (dictionaries as Hashtable, arrays as ArrayList, integers as int, reals as float).
using System;
using System.Collections;
using System.Text;
using Claunia.PropertyList;

public class PListManager
{
	/// <summary>Reads the plist text's root dictionary into plist; false when it can't be read.</summary>
	public static bool ParsePListFile (string xmlFile, ref Hashtable plist)
	{
		NSDictionary root;
		try {
			root = PropertyListParser.Parse (Encoding.UTF8.GetBytes (xmlFile)) as NSDictionary;
		} catch (Exception) {
			return false;
		}
		if (root == null)
			return false;
		if (plist == null)
			plist = new Hashtable ();
		foreach (var entry in root)
			plist [entry.Key] = Convert (entry.Value);
		return true;
	}

	static object Convert (NSObject value)
	{
		if (value is NSDictionary) {
			Hashtable table = new Hashtable ();
			foreach (var entry in (NSDictionary)value)
				table [entry.Key] = Convert (entry.Value);
			return table;
		}
		if (value is NSArray) {
			ArrayList list = new ArrayList ();
			foreach (NSObject item in (NSArray)value)
				list.Add (Convert (item));
			return list;
		}
		if (value is NSNumber) {
			NSNumber number = (NSNumber)value;
			if (number.isBoolean ()) return number.ToBool ();
			if (number.isInteger ()) return number.ToInt ();
			return number.floatValue ();
		}
		if (value is NSString) return ((NSString)value).Content;
		if (value is NSDate) return ((NSDate)value).Date;
		if (value is NSData) return ((NSData)value).Bytes;
		return null;
	}
}
