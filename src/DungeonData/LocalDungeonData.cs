/*
 * Keeps the current room's cleared flag behind a static instance that Awake sets, so the last one
 * to wake is the one reached.
 */
using UnityEngine;

namespace DungeonData
{
    public class LocalDungeonData : MonoBehaviour
    {
        public RoomData CurrentRoom = new RoomData();

        public static LocalDungeonData instance
        {
            get;
            private set;
        }

        void Awake()
        {
            instance = this;
        }

        [System.Serializable]
        public class RoomData
        {
            public bool isCleared;
        }
    }
}
