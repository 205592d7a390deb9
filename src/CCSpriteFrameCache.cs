using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;

/// <summary>
/// The frames of the loaded sprite sheets by name. A sheet's data file is a Cocos2d plist under
/// Resources: "frames" holds each frame name with its "frame" rect "{{x,y},{w,h}}" (pixels from
/// the sheet's top left), and "metadata" the "textureFileName" of the sheet beside the data file.
/// </summary>
public class CCSpriteFrameCache
{
	public class Frame
	{
		public Texture2D texture;
		public Rect rect;
		public string file;
	}

	static CCSpriteFrameCache sharedCache;
	readonly Dictionary<string, Frame> frames = new Dictionary<string, Frame>();
	readonly HashSet<string> loadedFiles = new HashSet<string>();

	public static CCSpriteFrameCache sharedSpriteFrameCache
	{
		get
		{
			if (sharedCache == null)
				sharedCache = new CCSpriteFrameCache();
			return sharedCache;
		}
	}

	public void addSpriteFramesWithFile(string file)
	{
		if (loadedFiles.Contains(file))
			return;
		TextAsset data = Resources.Load(file, typeof(TextAsset)) as TextAsset;
		if (data == null)
		{
			Debug.LogError("No sprite sheet data " + file);
			return;
		}
		loadedFiles.Add(file);
		Dictionary<string, XElement> root = Entries(XDocument.Parse(data.text).Root.Element("dict"));
		string folder = file.Contains("/") ? file.Substring(0, file.LastIndexOf('/') + 1) : "";
		string textureName = Entries(root["metadata"])["textureFileName"].Value;
		Texture2D texture = Resources.Load(folder + System.IO.Path.GetFileNameWithoutExtension(textureName)) as Texture2D;
		foreach (KeyValuePair<string, XElement> entry in Entries(root["frames"]))
		{
			float[] numbers = Regex.Matches(Entries(entry.Value)["frame"].Value, @"-?[\d.]+").Cast<Match>().Select(m => float.Parse(m.Value, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
			frames[entry.Key] = new Frame { texture = texture, rect = new Rect(numbers[0], numbers[1], numbers[2], numbers[3]), file = file };
		}
	}

	public void RemoveAllSpriteFramesWithFile(string file)
	{
		loadedFiles.Remove(file);
		foreach (string name in frames.Where(f => f.Value.file == file).Select(f => f.Key).ToList())
			frames.Remove(name);
	}

	public Frame spriteFrameByName(string name)
	{
		Frame frame;
		return frames.TryGetValue(name, out frame) ? frame : null;
	}

	// A plist dict's keys with the element that follows each.
	static Dictionary<string, XElement> Entries(XElement dict)
	{
		return dict.Elements("key").ToDictionary(k => k.Value, k => k.ElementsAfterSelf().First());
	}
}
