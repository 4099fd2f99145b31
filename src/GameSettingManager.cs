/*
 * Stores user preferences in PlayerPrefs: four on/off switches kept as 1 or 0 under their own
 * keys, and a language code. Each getter writes its default when the key is missing, so the first
 * read both returns the default and saves it. The switches default to on and the language to "ch".
 */
using UnityEngine;

public class GameSettingManager : BaseSingle<GameSettingManager>
{
    public bool isMuise
    {
        get
        {
            if (PlayerPrefs.HasKey("isMuise"))
            {
                // Any stored value other than 1 reads as false.
                return PlayerPrefs.GetInt("isMuise") == 1 ? true : false;
            }
            else
            {
                // Saving the default here makes HasKey true from now on, so later reads take the
                // branch above.
                PlayerPrefs.SetInt("isMuise", 1);
                return true;
            }
        }
        set
        {
            // true is saved as 1 and false as 0, the encoding the getter expects.
            if (value)
            {
                PlayerPrefs.SetInt("isMuise", 1);
            }
            else
            {
                PlayerPrefs.SetInt("isMuise", 0);
            }
        }
    }

    public bool isMEffect
    {
        get
        {
            if (PlayerPrefs.HasKey("isMEffect"))
            {
                return PlayerPrefs.GetInt("isMEffect") == 1 ? true : false;
            }
            else
            {
                PlayerPrefs.SetInt("isMEffect", 1);
                return true;
            }
        }
        set
        {
            if (value)
            {
                PlayerPrefs.SetInt("isMEffect", 1);
            }
            else
            {
                PlayerPrefs.SetInt("isMEffect", 0);
            }
        }
    }

    public bool isShock
    {
        get
        {
            if (PlayerPrefs.HasKey("isShock"))
            {
                return PlayerPrefs.GetInt("isShock") == 1 ? true : false;
            }
            else
            {
                PlayerPrefs.SetInt("isShock", 1);
                return true;
            }
        }
        set
        {
            if (value)
            {
                PlayerPrefs.SetInt("isShock", 1);
            }
            else
            {
                PlayerPrefs.SetInt("isShock", 0);
            }
        }
    }

    public bool isSound
    {
        get
        {
            if (PlayerPrefs.HasKey("isSound"))
            {
                return PlayerPrefs.GetInt("isSound") == 1 ? true : false;
            }
            else
            {
                PlayerPrefs.SetInt("isSound", 1);
                return true;
            }
        }
        set
        {
            if (value)
            {
                PlayerPrefs.SetInt("isSound", 1);
            }
            else
            {
                PlayerPrefs.SetInt("isSound", 0);
            }
        }
    }

    /// <summary>
    /// Unlike the switches, any string is stored as given; the getter does not check it against a
    /// list of codes.
    /// </summary>
    public string Language {
        get
        {
            if (PlayerPrefs.HasKey("Language"))
            {
                return PlayerPrefs.GetString("Language");
            }
            else
            {
                PlayerPrefs.SetString("Language", "ch");
                return "ch";
            }
        }
        set
        {
            // Setting a value before the first read means the "ch" default is never written.
            PlayerPrefs.SetString("Language", value);
        }
    }
}
