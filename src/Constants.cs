/// <summary>
/// The game's state shared between its scripts; statics, so it lives on across scene loads.
/// </summary>
public static class Constants
{
	public static bool isgameover, Isgamepaused;

	public static int totalenemieskilled;

	// The points the player's weapon earned this play, counted up on the game-over dialog.
	public static int gunpoints;
}
