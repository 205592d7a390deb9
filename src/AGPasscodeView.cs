using UnityEngine;

/// <summary>
/// The parental passcode: each tap on a number key adds its digit. Once as many digits as the
/// child profile's passcode are in, the right passcode sends PasscodeComplete to
/// delegateGameObject and closes the view; a wrong one clears what was entered.
/// </summary>
public class AGPasscodeView : MonoBehaviour
{
	public GameObject delegateGameObject;
	// numberKeys[d] is the key of digit d.
	public GameObject[] numberKeys;
	public TextMesh enteredText;
	
	private string entered = string.Empty;
	
	void OnEnable()
	{
		FingerGestures.OnFingerTap += FingerGestures_OnFingerTap;
	}
	
	void OnDisable()
	{
		FingerGestures.OnFingerTap -= FingerGestures_OnFingerTap;
	}
	
	void FingerGestures_OnFingerTap(int fingerIndex, Vector2 fingerPos, int tapCount)
	{
		GameObject selection = Utils.PickObject(fingerPos);
		int digit = System.Array.IndexOf(numberKeys, selection);
		if (selection == null || digit < 0)
			return;
		
		entered += digit;
		string passcode = AGGameState.child.getDasboardPasscodeValue();
		if (entered.Length >= passcode.Length)
		{
			if (entered == passcode)
			{
				delegateGameObject.SendMessage("PasscodeComplete");
				Destroy(gameObject);
			}
			entered = string.Empty;
		}
		enteredText.text = new string('*', entered.Length);
	}
}
