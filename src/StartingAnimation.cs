/// <summary>
/// Three animation states numbered from 1, so default(StartingAnimation) is 0 and matches no
/// member.
/// </summary>
public enum StartingAnimation
{
	Idle = 1,
	Walking = 2,
	Running = 3,
}
