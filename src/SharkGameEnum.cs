/// <summary>
/// Holds the PlayerPrefs key names that the game's scripts share, in three classes; _sharkBought
/// has one key for each buyable shark, sharks 2 to 5.
/// </summary>
public class SharkGameEnum {

	public static string[] _sharkBought = {"SharkBought2", "SharkBought3", "SharkBought4", "SharkBought5"};
	public static string _islandUnlocked = "IslandUnlocked";
	public static string _inGameCash = "InGameCash";
	public static string _ratedGame = "RatedGame";
	public static string _noOfOpen = "NoOfOpen";
}

public class GameEnums {

	public static string Videocount = "Videocount";
}

public class MyGameprefs {

	public static string Is_GameNew = "Is_GameNew";
}
