/*
 * Opens or closes a door in the tutorial by switching its blocker object off or on.
 */
using UnityEngine;

namespace DungeonData
{
    public class DoorObj : MonoBehaviour
    {
        public GameObject blocker;

        public void TutorialOpen()
        {
            blocker.SetActive(false);
        }

        public void TutorialClose()
        {
            blocker.SetActive(true);
        }
    }
}
