/*
 * Saves one player's level, starting at 1, and gold to player prefs under keys that include
 * playerNum.
 */
using UnityEngine;

public class PlayerManager : MonoBehaviour
{
    public int playerNum;
    public int level = 1;
    public int gold;

    public void SaveStats()
    {
        PlayerPrefs.SetInt("Player" + playerNum + "Level", level);
        PlayerPrefs.SetInt("Player" + playerNum + "Gold", gold);
    }
}
