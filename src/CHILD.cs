/// <summary>
/// The child profile the games report to: times, stars, level stats, news feeds, the dashboard's
/// passcode and the account. AGGameState creates the one the app uses.
/// </summary>
public interface CHILD
{
	void saveStudyTime();
	/// <summary>
	/// Takes a session name, its length as a double and a mode string, and returns nothing, so
	/// callers get no sign of whether the save worked.
	/// </summary>
	void saveSessionTime(string _name, double _time, string _mode);
	void switchChild();
	string getChildName();
	string getCurrentChildID();
	int getChildCount();
	byte[] getChildImage();
	string getChildDefaultImageName();
	float getChildTotalTime();
	void incrementStarCount();
	void setStarCount(int star);
	int getStarCount();
	System.Collections.ArrayList getDailyTimeLogsForChild();
	void generateNewsFeedForSkill(string _skill, int _skillId, int _level, AGNewsFeedType _type);
	/// <summary>
	/// The level's outcome is passed as plain values: the minimum and maximum thresholds, the
	/// threshold obtained, whether it passed, and a snapshot type given as a string.
	/// </summary>
	void saveLevelStatsDictionaryForSkillId(int _categoryID, string _categoryName, int _level, int _minThreshold, int _maxThreshold, int _obtainedThreshold, bool _hasPassed, string _snapshotType);
	int TeacherTabFrequencyForSkillID(int _categoryID);
	void UpdateCurrentChild();
	bool isGamePurchased(string purchaseId);
	void SubscribeNow();
	/// <summary>
	/// Despite the "is" in its name, it returns an AGAccountStatus value, not a bool.
	/// </summary>
	AGAccountStatus isSubscribed();
	string GetDeviceInfo();
	System.Collections.Hashtable dateFeed(string date);
	System.Collections.ArrayList getAllNewsFeed();
	System.Collections.ArrayList getDummyFeeds();
	System.Collections.Hashtable generateDummyNewsFeedForSkill(string _skill, int _level, AGNewsFeedType _type);
	void saveImageToGallery(byte[] imageData, string _title, string _description);
	void GoToDashboardWithoutPasscode();
	/// <summary>
	/// Returns the passcode as text; its enabled flag is read separately through the next member.
	/// </summary>
	string getDasboardPasscodeValue();
	bool getDashboardPasscodeEnabled();
}
