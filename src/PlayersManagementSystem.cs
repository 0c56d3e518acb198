/*
 * Gives the game, through a static instance set on Awake, each player's controller and manager by
 * a 0-based index into two parallel arrays; playerCount is the controller array's length.
 */
using UnityEngine;

public class PlayersManagementSystem : MonoBehaviour
{
    public PlayerController[] playerControllers;
    public PlayerManager[] playerManagers;

    public int playerCount
    {
        get
        {
            return playerControllers.Length;
        }
    }

    public static PlayersManagementSystem instance
    {
        get;
        private set;
    }

    void Awake()
    {
        instance = this;
    }

    public PlayerController GetPlayerController(int num)
    {
        return playerControllers[num];
    }

    public PlayerManager GetPlayerManager(int num)
    {
        return playerManagers[num];
    }
}
