using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// A bus built from its prefab: the driver (SeaBusDriver, with SOQ_LiveSeaBus) and one seat per
/// count in a row behind it. In the scrolling mode it comes with a fish on every seat and drives in
/// to its row; in the grouping mode it comes empty, with its number as a referent when asked.
/// </summary>
public class SOQ_SeaBus
{
	public static short TotalBussesAdded = 0;
	public static short TotalBussesDestroyed = 0;
	public int NoOfWrongAttempts = 0;
	GameObject busDriver;
	ArrayList seats;
	ArrayList fishes;
	short busNo;

	public SOQ_SeaBus (int noOfSeats, bool withFishes, short busNo, short fishType, bool showReferent)
	{
		this.busNo = busNo;
		busDriver = GameObject.Instantiate (LoadLocalGame.getAssetAccordingToAvailableResource (SOQ_Utils.PREFEB_PATH + "/SeaBusDriver")) as GameObject;
		// The bus waits off the right edge: a scrolling bus at the height of its row, numbered from 1
		// at the top; the grouping bus at the bottom of the screen.
		float y = withFishes ? 330 - 120 * busNo : -300;
		busDriver.transform.position = new Vector3 (1000, y, -10);
		seats = new ArrayList ();
		fishes = new ArrayList ();
		for (int i = 0; i < noOfSeats; i++) {
			GameObject seat = GameObject.Instantiate (LoadLocalGame.getAssetAccordingToAvailableResource (SOQ_Utils.PREFEB_PATH + "/SeaBusSeat")) as GameObject;
			seat.transform.parent = busDriver.transform;
			seat.transform.localPosition = new Vector3 (-85 - 70 * i, 0, 0);
			seats.Add (seat);
			if (withFishes)
				fishes.Add (GameObject.Instantiate (LoadLocalGame.getAssetAccordingToAvailableResource (SOQ_Utils.PREFEB_PATH + "/" + SOQ_Bubble.getFishName (fishType))));
		}
		rideFishesInToSeaBusMode2 (null);
		if (showReferent) {
			GameObject number = GameObject.Instantiate (LoadLocalGame.getAssetAccordingToAvailableResource (SOQ_Utils.PREFEB_PATH + "/number" + noOfSeats)) as GameObject;
			number.transform.parent = busDriver.transform;
			number.transform.localPosition = new Vector3 (0, 80, -1);
		}
	}

	public GameObject getBusDriver ()
	{
		return busDriver;
	}

	public int getBusSeatsCount ()
	{
		return seats.Count;
	}

	public short getBusNo ()
	{
		return busNo;
	}

	public Animator getAnimator ()
	{
		return busDriver.GetComponent<Animator> ();
	}

	/// <summary>The bubble's fishes take the seats, one each, and stay with the bus.</summary>
	public void rideFishesInToSeaBus (SOQ_Bubble bubble)
	{
		foreach (GameObject fish in bubble.getFishes ())
			fishes.Add (fish);
		rideFishesInToSeaBusMode2 (bubble);
	}

	/// <summary>
	/// Seats the bus's own fishes again, one on each seat; in the scrolling mode this refits them
	/// after the bus has come back from a wrong drop.
	/// </summary>
	public void rideFishesInToSeaBusMode2 (SOQ_Bubble bubble)
	{
		for (int i = 0; i < fishes.Count && i < seats.Count; i++) {
			GameObject fish = (GameObject)fishes [i];
			fish.transform.parent = ((GameObject)seats [i]).transform;
			fish.transform.localPosition = new Vector3 (0, 0, -1);
		}
	}

	public void runAnimationOnAllSeats (string trigger)
	{
		foreach (GameObject seat in seats)
			seat.GetComponent<Animator> ().SetTrigger (trigger);
	}

	/// <summary>
	/// "comingIn": the grouping bus drives in to position's x, then the controller's
	/// runBusIdleAnimation. "": it drives to position and the controller's questionEnded loads the
	/// next question. "mode1WrongAtt": it drives to position (the controller resets the level).
	/// "mode2NormalMovement": a scrolling bus drives in to its stand in its row, the place a wrong
	/// drop brings it back to. "mode2EndMovement": a delivered bus goes into the home and is gone.
	/// </summary>
	public void moveBus (Vector3 position, GameObject controller, string movement, float time, int seats)
	{
		Vector3 current = busDriver.transform.position;
		if (movement == "comingIn") {
			iTween.MoveTo (busDriver, iTween.Hash ("time", time, "position", new Vector3 (position.x, current.y, current.z), "easetype", iTween.EaseType.linear,
				"oncompletetarget", controller, "oncomplete", "runBusIdleAnimation"));
		} else if (movement == "") {
			iTween.MoveTo (busDriver, iTween.Hash ("time", time, "position", position, "easetype", iTween.EaseType.linear,
				"oncompletetarget", controller, "oncomplete", "questionEnded"));
		} else if (movement == "mode1WrongAtt") {
			iTween.MoveTo (busDriver, iTween.Hash ("time", time, "position", position, "easetype", iTween.EaseType.linear));
		} else if (movement == "mode2NormalMovement") {
			float x = SOQ_MainGameController.skin == SOQ_Utils.SOQ_Skins.Truck_Scrolling ? 400 : 440;
			iTween.MoveTo (busDriver, iTween.Hash ("time", time, "position", new Vector3 (x, current.y, current.z), "easetype", iTween.EaseType.linear));
		} else if (movement == "mode2EndMovement") {
			iTween.ScaleTo (busDriver, iTween.Hash ("time", time, "scale", Vector3.zero, "easetype", iTween.EaseType.linear,
				"oncompletetarget", busDriver, "oncomplete", "destroyMe"));
		}
	}
}
