/// <summary>
/// Holds fixed label strings for the start and end of games and books, and passes analytics events
/// on unchanged to Analytics.sendEvent.
/// </summary>
public class AGAnalytics
    {
	public const string STARTED_FORCE_FULLY="Started Force Fully";
	public const string STARTED_IN_AUTO_LOOP="Started in game loop";

	public const string ENDED_FORCE_FULLY="Ended force Fully";
	public const string ENDED_BY_AUTO_LOOP="Ended by game loop";

	public const string GAME_STARTED="Game started";
	public const string GAME_ENDED="Game ended";

	public const string BOOK_STARTED="Book started";
	public const string BOOK_ENDED="Book ended";

	public static void sendEvent(string eventCategory,string eventAction,string eventLabel, int eventValue){
		Analytics.sendEvent(eventCategory,eventAction,eventLabel,eventValue);
	}

}
