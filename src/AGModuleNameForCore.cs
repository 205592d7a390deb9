/*
 * Maps game and book enum values to display strings used as module names, and builds both lookup
 * tables lazily on the first query. Each ModuleName overload checks whether its own table is null.
 * If so, it calls CreateDictionaries, which builds both tables at once. It then looks up the key
 * and returns string.Empty for any value without an entry. The tables are static, so every caller
 * shares them. They are built once per run unless CreateDictionaries is called again, which
 * replaces both with fresh copies.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AGModuleNameForCore {
	/// <summary>
	/// Game lookup table; null until CreateDictionaries first runs.
	/// </summary>
	private static Dictionary<AGGameIndex, string> moduleNameForGames = null;
	/// <summary>
	/// Book lookup table; it is assigned together with the game table, so both are null or both are
	/// set.
	/// </summary>
	private static Dictionary<AGBookIndex, string> moduleNameForBooks = null;
	
	
	/// <summary>
	/// Returns the name for a game, or string.Empty when the game has no entry; for example,
	/// k_PlayPen gives "Play Pen". Session timing passes the result on unchecked, so an empty
	/// result acts as the unknown-game value.
	/// </summary>
	public static string ModuleName(AGGameIndex _gameIndex)
	{
		// Lazy build on the first call; this also builds the book table.
		if (moduleNameForGames == null)
			CreateDictionaries();
		
		// ContainsKey guards the indexer, which throws KeyNotFoundException for a missing key.
		if (moduleNameForGames.ContainsKey(_gameIndex))
			return moduleNameForGames[_gameIndex];
		
		return string.Empty;
	}
	
	/// <summary>
	/// Book counterpart of the game overload; for example, k_Book_TwoBirds gives "Book_Two_Birds",
	/// and a book without an entry gives string.Empty.
	/// </summary>
	public static string ModuleName(AGBookIndex _bookIndex)
	{
		if (moduleNameForBooks == null)
			CreateDictionaries();
		
		if (moduleNameForBooks.ContainsKey(_bookIndex))
			return moduleNameForBooks[_bookIndex];
		
		return string.Empty;
	}
	
	/// <summary>
	/// Fills both tables into locals and only then assigns the static fields, so the fields keep
	/// their old values until both tables are complete. Calling it again discards the current
	/// tables and replaces them with identical new ones.
	/// </summary>
	public static void CreateDictionaries()
	{
		//gameIndex
		Dictionary<AGGameIndex,string> gameScreensDictionary =
			new Dictionary<AGGameIndex,string>();
		
		// Dictionary.Add throws ArgumentException on a repeated key, so each game value may appear
		// only once. Display strings may repeat, as "Letter Sound Gallery" does for both shooting
		// gallery games.
		gameScreensDictionary.Add(AGGameIndex.k_BeeWorld_Picnic, "Multi-Step Object Based Math");
		gameScreensDictionary.Add(AGGameIndex.k_Beeworld_CoutingUpDown, "Counting Up & Down");
		gameScreensDictionary.Add(AGGameIndex.k_Beeworld_NumberSequence, "Numberline Basics");
		gameScreensDictionary.Add(AGGameIndex.k_BeeWorld_ObjectBaseDivision, "Pollen Division");
		gameScreensDictionary.Add(AGGameIndex.k_Beeworld_NumberTracing, "Tracing Numbers");
		
		gameScreensDictionary.Add(AGGameIndex.k_ShapeWorld_DrawingShapes, "Coloring Shapes");
		gameScreensDictionary.Add(AGGameIndex.k_ShapeWorld_SenseOfBalance, "Sense Of Balance");
		gameScreensDictionary.Add(AGGameIndex.k_ShapeWorld_SenseOfSpace, "Puzzle Shapes");
		gameScreensDictionary.Add(AGGameIndex.k_ShapeWorld_ShapeBuilding, "Shape Building");
		gameScreensDictionary.Add(AGGameIndex.k_ShapeWorld_Stickers, "Stickers");
		
		gameScreensDictionary.Add(AGGameIndex.k_Icky_BathTime, "Icky Bath Time");
		gameScreensDictionary.Add(AGGameIndex.k_Icky_BrushTime, "Icky Brush Time");
		gameScreensDictionary.Add(AGGameIndex.k_IckyWorld_DressUp, "Professions");
		
		gameScreensDictionary.Add(AGGameIndex.k_FishWorld_HideNSeek, "Recognizing Numerals");
		gameScreensDictionary.Add(AGGameIndex.k_FishWorld_CountingUpto10, "Counting up to 10");
		gameScreensDictionary.Add(AGGameIndex.k_FishWorld_SenseofQuantity, "Sense Of Quantity");
		gameScreensDictionary.Add(AGGameIndex.k_FishWorld_WhaleGame, "Object Based Math");
		
		gameScreensDictionary.Add(AGGameIndex.k_ShapePond, "Simple Shapes");
		gameScreensDictionary.Add(AGGameIndex.k_NamingFruits, "Naming Fruit");
		gameScreensDictionary.Add(AGGameIndex.k_PlayPen, "Play Pen");
		
		gameScreensDictionary.Add(AGGameIndex.k_JungleWorld_HideNSeek, "Animal Hide & Seek");
		gameScreensDictionary.Add(AGGameIndex.k_ShapeSortBySize, "Sorting by Size");
		gameScreensDictionary.Add(AGGameIndex.k_MemoryAnimal, "Animal Memory");
		gameScreensDictionary.Add(AGGameIndex.k_MemoryPeacock, "Matching ABC's");
		gameScreensDictionary.Add(AGGameIndex.k_JungleWorld_MatchingQuantities, "Matching Quantities");
		gameScreensDictionary.Add(AGGameIndex.k_2DShapesColors, "Simple Colors");
		gameScreensDictionary.Add(AGGameIndex.k_JungleWorld_SlingKing, "Sling King");
		
		gameScreensDictionary.Add(AGGameIndex.k_CircusWorld_FindTheAlphabet_K1, "Alphabet Sounds");
		gameScreensDictionary.Add(AGGameIndex.k_CircusWorld_ABCHidenSeek, "ABC Hide & Seek");
		gameScreensDictionary.Add(AGGameIndex.k_CircusWorld_ShootingGallery, "Letter Sound Gallery");
		gameScreensDictionary.Add(AGGameIndex.k_CircusWorld_ReadingFromLeftToRight, "Slide-Along Rhymes");
		gameScreensDictionary.Add(AGGameIndex.k_CircusWorld_StackSortingI, "Stack Sorting");
		gameScreensDictionary.Add(AGGameIndex.k_CircusWorld_FindTheAlphabet, "The Alphabet Game");
		gameScreensDictionary.Add(AGGameIndex.k_CircusWorld_TracingLines, "Tracing Lines");
		gameScreensDictionary.Add(AGGameIndex.k_CircusWorld_TracingLowerCase, "Tracing Lowercase ABC's");
		gameScreensDictionary.Add(AGGameIndex.k_CircusWorld_TracingUpperCase, "Tracing Uppercase ABC's");
		gameScreensDictionary.Add(AGGameIndex.k_CircusWorld_SoundingOutWords, "Word Sound Blending");
		gameScreensDictionary.Add(AGGameIndex.k_CircusWorld_PuzzleSpelling, "Puzzle Spelling");
		gameScreensDictionary.Add(AGGameIndex.k_CircusWorld_ShootingGallery_K1, "Letter Sound Gallery");
		gameScreensDictionary.Add(AGGameIndex.k_CircusWorld_StackSortingII, "Sorting by Starting Sound");
		gameScreensDictionary.Add(AGGameIndex.k_CircusWorld_StartingSoundDerby, "Starting Sound Derby");
		gameScreensDictionary.Add(AGGameIndex.k_CircusWorld_WhatElseStartsWith, "What Else Start With");
		// The four video entries use names without spaces, unlike the readable game titles above.
		gameScreensDictionary.Add(AGGameIndex.k_Video_Intro, "DorvoriaIntro");
		gameScreensDictionary.Add(AGGameIndex.k_Video_Collaboration, "DorvoriaCollaboration");
		gameScreensDictionary.Add(AGGameIndex.k_Video_BestFriend, "DorvoriaBestFriend");
		gameScreensDictionary.Add(AGGameIndex.k_Video_SingAlongSong, "DorvoriaSingAlongSong");
		
		//bookIndex
		Dictionary<AGBookIndex,string> bookScreensDictionary =
			new Dictionary<AGBookIndex,string>();
		
		// Book names keep the "Book_" prefix and underscore form, and the same one-Add-per-key
		// rule applies.
		bookScreensDictionary.Add(AGBookIndex.k_Book_ItsyBitsySpider, "Book_ItsyBitsySpider");
		bookScreensDictionary.Add(AGBookIndex.k_Book_IckysLamb, "Book_IckysLamb");
		bookScreensDictionary.Add(AGBookIndex.k_Book_TwoBirds, "Book_Two_Birds");
		bookScreensDictionary.Add(AGBookIndex.k_Book_Caterpillar, "Book_Caterpillar");
		bookScreensDictionary.Add(AGBookIndex.k_Book_FiveMonkeys, "Book_Five_Monkeys");
		bookScreensDictionary.Add(AGBookIndex.k_Book_FarmerInTheDell, "Book_Farmer_In_The_Dell");
		bookScreensDictionary.Add(AGBookIndex.k_Book_TheStars, "Book_The_Stars");
		bookScreensDictionary.Add(AGBookIndex.k_Book_FiveLittleDucks, "Book_Little_Ducks");
		bookScreensDictionary.Add(AGBookIndex.k_Book_BedTime, "Book_Bed_Time");
		bookScreensDictionary.Add(AGBookIndex.k_Book_Lambkins, "Book_The_Lambkins");
		bookScreensDictionary.Add(AGBookIndex.k_Book_LittleMissMaya, "Book_Little_Miss_Maya");
		bookScreensDictionary.Add(AGBookIndex.k_Book_RockAByBaby, "Book_Rock-a-byeBaby");
		bookScreensDictionary.Add(AGBookIndex.k_Book_EarlyToBed, "Book_Early_To_Bed");
		bookScreensDictionary.Add(AGBookIndex.k_Book_TwinkleTwinkleLittleStar, "Book_Twinkle_Twinkle");
		bookScreensDictionary.Add(AGBookIndex.k_Book_MarryMarryQuiteContrary, "Book_Mary_Mary");
		bookScreensDictionary.Add(AGBookIndex.k_Book_LittleBoPeep, "Book_Little_Bo_Peep");
		bookScreensDictionary.Add(AGBookIndex.k_Book_LittleBoyBlue, "Book_Little_Boy_Blue");
		bookScreensDictionary.Add(AGBookIndex.k_Book_WhoFlewTheRocket, "Book_Who_Flew_The_Rocket");
		bookScreensDictionary.Add(AGBookIndex.k_Book_ABCHideNSeek, "Book_ABC_HidenSeek");
		bookScreensDictionary.Add(AGBookIndex.k_Book_IamAKing, "Book_I_Am_A_King");
		bookScreensDictionary.Add(AGBookIndex.k_Book_RubADubDub, "Book_Rub_A_Dub_Dub");
		bookScreensDictionary.Add(AGBookIndex.k_Book_GregoryGriggs, "Book_Gregory_Griggs");
		bookScreensDictionary.Add(AGBookIndex.k_Book_BowWowGoesTheDog, "Book_Bow_Wow");
		bookScreensDictionary.Add(AGBookIndex.k_Book_PairOfPears, "Book_Pair_of_Pears");
		bookScreensDictionary.Add(AGBookIndex.k_Book_ThisLittlePiggy, "Book_This_Little_Piggy");
		
		// Both fields are assigned last, after both tables are fully built.
		moduleNameForGames = gameScreensDictionary;
		moduleNameForBooks = bookScreensDictionary;
	}
}
