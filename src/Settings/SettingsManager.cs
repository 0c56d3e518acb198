/*
 * Loads gameplay and sound options from PlayerPrefs when Awake runs and keeps them in two
 * serializable structs that the rest of the game reads through the static instance. Each public
 * setter updates the struct field and writes the matching PlayerPrefs key in the same call, so the
 * in-memory value and the stored value change together. Gameplay options default to on when no key
 * is saved. Sound toggles default to off and volumes to 100. Controller rumble is also pushed to
 * ControllerRumble, which must be findable when these settings load.
 */
using UnityEngine;
using UnityEngine.Audio;

namespace Settings
{
    public class SettingsManager : MonoBehaviour
    {
        [System.Serializable]
        public struct GameplaySettings
        {
            public bool enemyHealthBars;
            public bool damagePopups;
            public bool controllerRumble;
            public bool startTutorial;
        }

        [System.Serializable]
        public struct SoundSettings
        {
            public bool All;

            public bool Music;
            public int MusicVolume;

            public bool SFX;
            public int SFXVolume;

            public bool Weather;
            public int WeatherVolume;
        }

        // Gameplay settings
        public GameplaySettings _GameplaySettings;
        /// <summary>
        /// Fields left at the struct default (false, 0) stay that way until a setter runs on them.
        /// </summary>
        public SoundSettings _SoundSettings;


        // SINGLETON
        public static SettingsManager instance
        {
            get;
            private set;
        }


        void Awake()
        {
            // Last Awake wins; loading runs in Awake, so other components see the saved values
            // only if they read them after this point.
            instance = this;
            // Gameplay options load before sound options; the two groups share no state, so
            // swapping them changes nothing in this class.
            SetInitialGameplaySettings();
            SetInitialSoundSettings();
        }

        private void SetInitialGameplaySettings()
        {
            // Enemy Healthbar
            int savedValue = PlayerPrefs.GetInt("EnemyHealthBars", 1);

            // A missing key returns the default 1 (on); any stored value other than exactly 1, for
            // example 2 or -1, is treated as off.
            if (savedValue == 1)
            {
                // Loading goes through the public setters, so the value just read is written back
                // to PlayerPrefs under the same key.
                SetEnemyHealthBars(true);
            }
            else
            {
                SetEnemyHealthBars(false);
            }

            //damage popup
            savedValue = PlayerPrefs.GetInt("DamagePopups", 1);

            if (savedValue == 1)
            {
                SetDamagePopups(true);
            }
            else
            {
                SetDamagePopups(false);
            }

            // Controller Rumble
            savedValue = PlayerPrefs.GetInt("ControllerRumble", 1);

            if (savedValue == 1)
            {
                SetControllerRumble(true);
            }
            else
            {
                SetControllerRumble(false);
            }

            // Tutorial
            savedValue = PlayerPrefs.GetInt("StartTutorial", 1);

            if (savedValue == 1)
            {
                 SetTutorial(true);
            }
            else
            {
                SetTutorial(false);
            }
        }

        public void SetEnemyHealthBars(bool on)
        {
            if (on)
            {
                _GameplaySettings.enemyHealthBars = true;
                PlayerPrefs.SetInt("EnemyHealthBars", 1);
            }
            else
            {
                _GameplaySettings.enemyHealthBars = false;
                PlayerPrefs.SetInt("EnemyHealthBars", 0);
            }
        }

        public void SetDamagePopups(bool on)
        {
            if (on)
            {
                _GameplaySettings.damagePopups = true;
                PlayerPrefs.SetInt("DamagePopups", 1);
            }
            else
            {
                _GameplaySettings.damagePopups = false;
                PlayerPrefs.SetInt("DamagePopups", 0);
            }
        }

        public void SetControllerRumble(bool on)
        {
            if (on)
            {
                // Rumble is switched on the ControllerRumble object first; if ControllerRumble.Get
                // returns null, this throws before the struct or PlayerPrefs change.
                ControllerRumble.Get.isOn = true;
                _GameplaySettings.controllerRumble = true;
                PlayerPrefs.SetInt("ControllerRumble", 1);
            }
            else
            {
                ControllerRumble.Get.isOn = false;
                _GameplaySettings.controllerRumble = false;
                PlayerPrefs.SetInt("ControllerRumble", 0);
            }
        }

        public void SetTutorial(bool on)
        {
            if (on)
            {
                _GameplaySettings.startTutorial = true;
                PlayerPrefs.SetInt("StartTutorial", 1);
            }
            else
            {
                _GameplaySettings.startTutorial = false;
                PlayerPrefs.SetInt("StartTutorial", 0);
            }
        }

        private void SetInitialSoundSettings()
        {
            // All
            int savedValue = PlayerPrefs.GetInt("AllSounds", 0);

            // Unlike the gameplay options, sound toggles default to 0 and call their setter only
            // when the saved value is 1. Otherwise the field keeps its default false and no key is
            // written.
            if (savedValue == 1)
            {
                SetAll(true);
            }

            // Music
            savedValue = PlayerPrefs.GetInt("Music", 0);

            if (savedValue == 1)
            {
                SetMusic(true);
            }

            // Volumes default to 100 when unsaved and are always applied, with no clamping; a
            // stored 150 or -5 passes through unchanged.
            savedValue = PlayerPrefs.GetInt("MusicVolume", 100);

            SetMusicVolume(savedValue);
            // SFX
            savedValue = PlayerPrefs.GetInt("SFX", 0);

            if (savedValue == 1)
            {
                SetSFX(true);
            }

            savedValue = PlayerPrefs.GetInt("SFXVolume", 100);

            SetSFXVolume(savedValue);

            // Weather
            savedValue = PlayerPrefs.GetInt("Weather", 0);

            if (savedValue == 1)
            {
                SetWeather(true);
            }

            savedValue = PlayerPrefs.GetInt("WeatherVolume", 100);

            SetWeatherVolume(savedValue);
        }

        public void SetAll(bool on)
        {
            if (on)
            {
                _SoundSettings.All = true;
                PlayerPrefs.SetInt("AllSounds", 1);
            }
            else
            {
                _SoundSettings.All = false;
                PlayerPrefs.SetInt("AllSounds", 0);
            }
        }

        public void SetMusic(bool on)
        {
            if (on)
            {
                _SoundSettings.Music = true;
                PlayerPrefs.SetInt("Music", 1);
            }
            else
            {
                _SoundSettings.Music = false;
                PlayerPrefs.SetInt("Music", 0);
            }
        }

        public void SetMusicVolume(int num)
        {
            _SoundSettings.MusicVolume = num;
            // PlayerPrefs.SetInt changes the stored value in memory; Unity writes it to disk on
            // PlayerPrefs.Save or a normal application quit.
            PlayerPrefs.SetInt("MusicVolume", num);
        }

        public void SetSFX(bool on)
        {
            if (on)
            {
                _SoundSettings.SFX = true;
                PlayerPrefs.SetInt("SFX", 1);
            }
            else
            {
                _SoundSettings.SFX = false;
                PlayerPrefs.SetInt("SFX", 0);
            }
        }

        public void SetSFXVolume(int num)
        {
            _SoundSettings.SFXVolume = num;
            PlayerPrefs.SetInt("SFXVolume", num);
        }

        public void SetWeather(bool on)
        {
            if (on)
            {
                _SoundSettings.Weather = true;
                PlayerPrefs.SetInt("Weather", 1);
            }
            else
            {
                _SoundSettings.Weather = false;
                PlayerPrefs.SetInt("Weather", 0);
            }
        }

        public void SetWeatherVolume(int num)
        {
            _SoundSettings.WeatherVolume = num;
            PlayerPrefs.SetInt("WeatherVolume", num);
        }
    }
}
