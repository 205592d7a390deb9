/// <summary>What Olley is doing: standing idle, or one of his animations.</summary>
public enum CWOlleyStates
{
	CWOlleyIdle,
	CWOlleyHatSpin,
	CWOlleyBowAdjust,
	CWOlleyBlink,
	CWOlleyNo
}
