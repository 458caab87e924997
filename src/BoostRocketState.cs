/// <summary>
/// The rocket states that MeshSphereController.boostRocketState holds as an int: 0 climbs and 3
/// descends.
/// </summary>
public static class BoostRocketState
{
	public const int Entering = 0;
	public const int Exiting = 3;
}
