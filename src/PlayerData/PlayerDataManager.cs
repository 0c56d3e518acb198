/*
 * Holds the tutorial analytics and the save file behind a static instance that Awake sets, plus a
 * static FromHub flag shared by all instances. Each analytics step writes one log line, e.g. Melee
 * logs "Analytics: tutorial Melee". SaveData stores the completed flag under the key
 * TutorialCompleted.
 */
using UnityEngine;

namespace PlayerData
{
    public class PlayerDataManager : MonoBehaviour
    {
        public static bool FromHub;

        public TutorialAnalytics Analytics = new TutorialAnalytics();
        public SaveFile Data = new SaveFile();

        public static PlayerDataManager instance
        {
            get;
            private set;
        }

        void Awake()
        {
            instance = this;
        }

        /// <summary>
        /// Records each tutorial step. No analytics service can be had, so the record goes to the
        /// engine's log.
        /// </summary>
        public class TutorialAnalytics
        {
            public void StartTutorial() { Record("StartTutorial"); }
            public void Melee() { Record("Melee"); }
            public void AoE() { Record("AoE"); }
            public void Beam() { Record("Beam"); }
            public void Teleport() { Record("Teleport"); }

            private void Record(string step)
            {
                Debug.Log("Analytics: tutorial " + step);
            }
        }

        [System.Serializable]
        public class SaveFile
        {
            public bool TutorialCompleted;

            public void SaveData()
            {
                // Stored as 1 or 0; a missing key reads back as GetInt's default, 0 unless another
                // is given, the same as not completed.
                PlayerPrefs.SetInt("TutorialCompleted", TutorialCompleted ? 1 : 0);
            }
        }
    }
}
