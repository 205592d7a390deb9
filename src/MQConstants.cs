/*
 * Defines the matching-type enum and two static helpers. GetAsFloat converts a boxed number to
 * float, and shuffleList returns the items in random order.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// MQDataManager casts level "type" integers straight to this enum. Member order therefore fixes
/// their meaning: 0 is NumberToNumber and 2 is NumberToQuantity.
/// </summary>
public enum MQMatchingType
{
	MQMatchingNumberToNumber,
	MQMatchingWordToNumber,
	MQMatchingNumberToQuantity,
	MQMatchingQuantityToQuantity,
	MQMatchingWordToQuantity,
	MQMatchingNumberToWeight,
	MQMatchingQuantityToWeight,
	MQMatchingWordToWeight,
	MQMatchingNumberToVolume,
	MQMatchingQuantityToVolume,
	MQMatchingWordToVolume,
	MQMatchingNumberToLength,
	MQMatchingQuantityToLength,
	MQMatchingWordToLength,
	MQMatchingNumberToWordGuide
}

public class MQConstants : MonoBehaviour 
{
	/// <summary>
	/// null gives 0, and boxed int, long, float and double are converted. Any other type, including
	/// strings, throws at the final cast.
	/// </summary>
	public static float GetAsFloat(System.Object theObject)
	{
	    if (theObject == null )
	        return 0;
	
	    else if ((theObject).GetType() == typeof(int))
	        return (int) theObject;
	
	    else if ((theObject).GetType() == typeof(long))
	        return (long) theObject;
	
	    else if ((theObject).GetType() == typeof(float))
	        return (float) theObject;
	    else if ((theObject).GetType() == typeof(double))
	        return (float)(double) theObject;
	
	    else
	        return (float) theObject;
	}

	// Shuffling the array
	public static ArrayList shuffleList(ArrayList myArray)
	{
		// The input list is emptied: each pass moves one randomly chosen item to the result,
		// leaving the caller's list with no items.
		ArrayList shuffledArray = new ArrayList();
		
		while(myArray.Count > 0)
	   	{
	        int rndNumber = Random.Range(0, myArray.Count);
	        shuffledArray.Add(myArray[rndNumber]);
			myArray.RemoveAt(rndNumber);
	    }
		
		return shuffledArray;
	}
}
