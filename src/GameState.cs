/// <summary>
/// The game's states, from out of game through new game, starting, tutorial, playing and pause to
/// game over.
/// </summary>
public enum GameState
{
	OutofGame,
	Newgame,
	StartingGame,
	Tutorial,
	Playing,
	Pause,
	GameOver
}
