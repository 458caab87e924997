/// <summary>
/// Six kinds, implicitly numbered 0 (Iron) through 5 (RocketBoost) in declared order.
/// </summary>
public enum ElementalKind
{
	Iron, 
	Fire,
	Bubble,
	Bounce,
	Tennis,
	RocketBoost
	
}
