/// <summary>
/// The story book's shared data: the first and last video frame of the page being shown, by
/// which its voice-over is timed.
/// </summary>
public class SB_DataManager
{
	private static SB_DataManager instance = new SB_DataManager();

	private SB_DataManager()
	{
	}

	public static SB_DataManager GetInstance
	{
		get
		{
			return instance;
		}
	}

	public int StartFrame { get; set; }

	public int LastFrame { get; set; }
}
