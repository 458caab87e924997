/// <summary>
/// The sphere's movement states, such as falling, jumping, floating and crunching.
/// </summary>
public enum SphereState
{
	Default,
	FallingDown,
	WaitingCamera,
	Starting,
	Jumping,
	Floating,
	Crunching,
	FallingToTheGround
}
