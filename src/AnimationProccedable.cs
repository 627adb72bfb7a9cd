/// <summary>
/// Declares three parameterless calls an implementer runs for attack, ready and die.
/// </summary>
public interface AnimationProccedable
{
	void doAttack ();
	void doReady ();
	void doDie ();
}
