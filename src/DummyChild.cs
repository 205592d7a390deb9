/// <summary>
/// Implements CHILD with fixed test values. Save, star and purchase calls do nothing, getters
/// return constants, and subscription reports a trial. getAllNewsFeed builds seven entries from the
/// news feed config by skill and level, each dated today plus zero to three random days. After
/// sorting, it takes the first entry's date and moves every entry sharing that date behind a new
/// date header, repeating until none remain. It adds a lone "Today" header when the list starts
/// empty. saveImageToGallery writes the bytes to a PNG named by the title under the persistent data
/// path.
/// </summary>
internal class DummyChild : CHILD
{
 
        public DummyChild()
        {
        }

        public void saveStudyTime()
        {
         
        }

        public void saveSessionTime(string _name, double _time, string _mode)
        {
           
        }

        public void switchChild()
        {
          
        }

        public string getChildName()
        {
            return "test";
        }

        public string getCurrentChildID()
        {
            return "3";
        }

        public int getChildCount()
        {
            return 1;
        }

        public byte[] getChildImage()
        {
            return new byte[0];
        }

        public string getChildDefaultImageName()
        {
            return "0";
        }

        public float getChildTotalTime()
        {
            return 12;
        }

        public void incrementStarCount()
        {
            
        }

        public void setStarCount(int star)
        {
          
        }

        public int getStarCount()
        {
            return 12;
        }

        public System.Collections.ArrayList getDailyTimeLogsForChild()
        {

            return null;
        }

        public void generateNewsFeedForSkill(string _skill, int _skillId, int _level, AGNewsFeedType _type)
        {
          
        }

        public void saveLevelStatsDictionaryForSkillId(int _categoryID, string _categoryName, int _level, int _minThreshold, int _maxThreshold, int _obtainedThreshold, bool _hasPassed, string _snapshotType)
        {
            
        }

        public int TeacherTabFrequencyForSkillID(int _categoryID)
        {
                return 1000000;
        }

        public void UpdateCurrentChild()
        {
                
        }



        public bool isGamePurchased(string purchaseId)
        {
                return false;
        }

        public void SubscribeNow()
        {
                UnityEngine.Debug.Log("subscribe now");
        }

        public AGAccountStatus isSubscribed()
        {
                return AGAccountStatus.AGAccountStatusTrail;
        }

        public string GetDeviceInfo()
        {
                return "Tab";
        }



        public System.Collections.Hashtable dateFeed(string date)
        {
                System.Collections.Hashtable dateFeed = new System.Collections.Hashtable();
                dateFeed.Add("date", date);
                dateFeed.Add("time", "99 mins");
                dateFeed.Add("type", "date");

                return dateFeed;
        }

        public System.Collections.ArrayList getAllNewsFeed()
        {

                System.Collections.ArrayList unsortedNewsFeeds = new System.Collections.ArrayList();
                System.Collections.ArrayList sortedNewsFeeds = new System.Collections.ArrayList();

                unsortedNewsFeeds = getDummyFeeds();

                unsortedNewsFeeds = AGGameState.sortWithDateTimeKey(unsortedNewsFeeds);

                if (unsortedNewsFeeds.Count == 0)
                {
                    sortedNewsFeeds.Add(AGGameState.dateFeedWithTime("Today", 1));
                }

                while (unsortedNewsFeeds.Count > 0)
                {
                        System.Collections.Hashtable newsFeed = (System.Collections.Hashtable)unsortedNewsFeeds[0];
                        string date = (string)newsFeed["date"];

                        System.Collections.ArrayList tempFeeds = new System.Collections.ArrayList();

                        foreach (System.Collections.Hashtable temp in unsortedNewsFeeds)
                        {
                                string tempString = (string)temp["date"];

                                if (tempString.Equals(date))
                                {
                                        tempFeeds.Add(temp);
                                }
                        }

                        sortedNewsFeeds.Add(dateFeed(date));

                        foreach (System.Collections.Hashtable news in tempFeeds)
                        {
                                unsortedNewsFeeds.Remove(news);
                                sortedNewsFeeds.Add(news);
                        }

                }
                return sortedNewsFeeds;
        }

        public System.Collections.ArrayList getDummyFeeds()
        {
                return new System.Collections.ArrayList
                {
                    generateDummyNewsFeedForSkill("MemorySkill1", 1, AGNewsFeedType.AGNewsFeedTypeLevel),
                    generateDummyNewsFeedForSkill("Object Based Division", 19, AGNewsFeedType.AGNewsFeedTypeLevel),
                    generateDummyNewsFeedForSkill("Number Sequence", 6, AGNewsFeedType.AGNewsFeedTypeLevel),
                    generateDummyNewsFeedForSkill("Object Based Division", 27, AGNewsFeedType.AGNewsFeedTypeLevel),
                    generateDummyNewsFeedForSkill("Object Based Division", 27, AGNewsFeedType.AGNewsFeedTypeLevel),
                    generateDummyNewsFeedForSkill("Object Based Division", 19, AGNewsFeedType.AGNewsFeedTypeLevel),
                    generateDummyNewsFeedForSkill("Object Based Division", 15, AGNewsFeedType.AGNewsFeedTypeLevel)
        	};
        }

        public System.Collections.Hashtable generateDummyNewsFeedForSkill(string _skill, int _level, AGNewsFeedType _type)
        {

                System.Collections.Hashtable CONFIG_DATA = AGGameState.getNewsFeedData();
	
                string categoryName = (string) _skill.Clone();
                string levelKey = null;
                System.Collections.Hashtable feedData = null;

                if (_type == AGNewsFeedType.AGNewsFeedTypeCategory)
                {
                        System.Collections.Hashtable categoryDict = (System.Collections.Hashtable)CONFIG_DATA[categoryName];
                        feedData = (System.Collections.Hashtable)categoryDict["categoryNewsFeed"];
                }
                else
                {
                        levelKey = "level" + _level;

                        System.Collections.Hashtable categoryDict = (System.Collections.Hashtable)CONFIG_DATA[categoryName];
                        System.Collections.Hashtable LEVEL_DATA = (System.Collections.Hashtable)categoryDict["levels"];
                        System.Collections.Hashtable levelDict = (System.Collections.Hashtable)LEVEL_DATA[levelKey];
                        feedData = (System.Collections.Hashtable)levelDict["levelNewsFeed"];
                }

            
                System.Collections.Hashtable _news = new System.Collections.Hashtable();
                if (feedData != null && feedData.Keys.Count > 0)
                {
                        _news.Add("newsFeedText", string.Format("{0} {1}", AGGameState.getChildName(), (string)feedData["newsFeedText"]));

                        _news.Add("level", _level);
                        _news.Add("skillName", _skill);
                        _news.Add("type", "feed");

                        var date = System.DateTime.Today;
                        date = date.AddDays(UnityEngine.Random.Range(0,4));
                        string _date = AGGameState.dateToString(date.Day, date.Month - 1);

                        _news.Add("date", _date);
                        _news.Add("dateTime", date);
                }

                return _news;
        }

        public void saveImageToGallery(byte[] imageData, string _title, string _description)
        {

                System.IO.FileStream fs = System.IO.File.Open(UnityEngine.Application.persistentDataPath + "/" + _title + ".png", System.IO.FileMode.Create);

                System.IO.BinaryWriter writer = new System.IO.BinaryWriter(fs);
                writer.Write(imageData);
                fs.Close();
        }

        public void GoToDashboardWithoutPasscode()
        {

        }

        public string getDasboardPasscodeValue()
        {
                return "1234";
        }

        public bool getDashboardPasscodeEnabled()
        {
                return true;
        }

}
