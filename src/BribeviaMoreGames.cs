/// <summary>
/// Holds one static link string, shared across the program.
/// </summary>
public class BribeviaMoreGames
{
    public static string ExitPageURL = string.Empty;
}
