using System;
using UnityEngine;

/// <summary>
/// The turn limit: five turns may be played; then play is allowed again only once 30 minutes have
/// passed since the stored start time, and the count starts over. Stored in PlayerPrefs.
/// </summary>
public static class popup_OutOfMoves
{
    const int maxTurns = 5;
    static readonly TimeSpan waitTime = TimeSpan.FromMinutes(30);

    public static void increase_Count()
    {
        PlayerPrefs.SetInt("TurnCount", PlayerPrefs.GetInt("TurnCount") + 1);
    }

    public static void save_DateTime()
    {
        PlayerPrefs.SetString("PlayDateTime", DateTime.UtcNow.ToBinary().ToString());
    }

    public static bool check_Availability()
    {
        if (PlayerPrefs.GetInt("TurnCount") < maxTurns)
        {
            return true;
        }
        long.TryParse(PlayerPrefs.GetString("PlayDateTime"), out long saved);
        if (DateTime.UtcNow - DateTime.FromBinary(saved) < waitTime)
        {
            return false;
        }
        PlayerPrefs.SetInt("TurnCount", 0);
        return true;
    }
}
