/// <summary>
/// The parent's account status as the child profile reports it.
/// </summary>
public enum AGAccountStatus
{
	AGAccountStatusTrail
}
