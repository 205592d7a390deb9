using UnityEngine;

/// <summary>
/// The state of one answer number of a scrolling question: whether a bus with it is on screen,
/// and how often it was delivered and missed.
/// </summary>
public class SOQ_NumberStatus
{
	public int Number;
	public int NoOfCorrects;
	public int NoOfWrongs;
	public bool IsNumberOnScreen;

	public SOQ_NumberStatus (int number, int noOfCorrects, int noOfWrongs)
	{
		Number = number;
		NoOfCorrects = noOfCorrects;
		NoOfWrongs = noOfWrongs;
	}

	public void print ()
	{
		Debug.Log ("Number " + Number + " on screen: " + IsNumberOnScreen + " corrects: " + NoOfCorrects + " wrongs: " + NoOfWrongs);
	}
}
