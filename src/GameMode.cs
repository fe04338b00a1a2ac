/// <summary>
/// Game modes; CareerMode is the only member and has value 0.
/// </summary>
public enum GameMode
{
    CareerMode
}
