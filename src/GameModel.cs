using UnityEngine;

public class GameModel
{
    public static readonly GameModel Instance = new GameModel();

    /// <summary>
    /// The saved contest consent: 1 under the contest key means accepted.
    /// </summary>
    public bool contestTermsAccepted()
    {
        return PlayerPrefs.GetInt(Constants.CONTEST_WINTER_2014_KEY) == 1;
    }
}
