/// <summary>
/// Holds the PlayerPrefs key under which GameModel reads the contest consent flag.
/// </summary>
public class Constants
{
    public const string CONTEST_WINTER_2014_KEY = "contest_winter_2014_terms_accepted";
}
