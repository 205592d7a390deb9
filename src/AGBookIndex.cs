/// <summary>
/// The app's story books; k_None means no book is selected.
/// </summary>
public enum AGBookIndex
{
	/// <summary>
	/// Members after this one count up from 0, so k_Book_ItsyBitsySpider is 0 and
	/// k_Book_ThisLittlePiggy is 24, 25 books in all.
	/// </summary>
	k_None = -1,
	k_Book_ItsyBitsySpider,
	k_Book_IckysLamb,
	k_Book_TwoBirds,
	k_Book_Caterpillar,
	k_Book_FiveMonkeys,
	k_Book_FarmerInTheDell,
	k_Book_TheStars,
	k_Book_FiveLittleDucks,
	k_Book_BedTime,
	k_Book_Lambkins,
	k_Book_LittleMissMaya,
	k_Book_RockAByBaby,
	k_Book_EarlyToBed,
	k_Book_TwinkleTwinkleLittleStar,
	k_Book_MarryMarryQuiteContrary,
	k_Book_LittleBoPeep,
	k_Book_LittleBoyBlue,
	k_Book_WhoFlewTheRocket,
	k_Book_ABCHideNSeek,
	k_Book_IamAKing,
	k_Book_RubADubDub,
	k_Book_GregoryGriggs,
	k_Book_BowWowGoesTheDog,
	k_Book_PairOfPears,
	k_Book_ThisLittlePiggy
}
