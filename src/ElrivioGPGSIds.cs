/// <summary>
/// Holds two leaderboard identifier strings as compile-time constants, referenced by name
/// elsewhere.
/// </summary>
public static class ElrivioGPGSIds {
	public const string leaderboard_kings_and_queens_of_elrivio_normal = "YOUR_NORMAL_LEADERBOARD_ID";
	public const string leaderboard_kings_and_queens_of_elrivio_dinamic = "YOUR_DYNAMIC_LEADERBOARD_ID";
}
