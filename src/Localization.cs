/*
 * Holds a fixed English/Russian string table built in the constructor and reached through the
 * static inst, created when the class is first used. GetString checks the system language on every
 * lookup: Russian and Ukrainian map to the Russian text, and every other language maps to English.
 * An unknown key gives the literal "parse error" instead of throwing.
 */
using System.Collections.Generic;
using UnityEngine;

public enum stringFormatLang { English, Russian }

/// <summary>
/// A plain class rather than a component, so it needs no scene object.
/// </summary>
public class Localization
{
    public static Localization inst = new Localization();

    public Dictionary<string, StrFormat> LocalizationDict;
    public class StrFormat
    {
        public string EngBody;
        public string RuBody;
    }

    public Localization()
    {
        // Keys are compared case-sensitively. A new language needs a StrFormat field, entries here
        // and a branch in GetString.
        LocalizationDict = new Dictionary<string, StrFormat>
        {
            {
                "ShowAdDesc",
                new StrFormat
                {
                    EngBody = "Open new element for viewing ads?",
                    RuBody = "Открыть новый элемент после просмотра рекламы?"
                }
            },
            {
                "do",
                new StrFormat
                {
                    EngBody = "Yes",
                    RuBody = "Да"
                }
            },
            {
                "ErrAds",
                new StrFormat
                {
                    EngBody = "Failed to load the video. Check internet connection",
                    RuBody = "Ошибка при загрузке видео. Проверьте интернет соединение"
                }
            },
            {
                "PrivPolice",
                new StrFormat
                {
                    EngBody = "Privacy Policy",
                    RuBody = "Политика Конфеденциальности"
                }
            },
            {
                "share",
                new StrFormat
                {
                    EngBody = "Share",
                    RuBody = "Поделиться"
                }
            },
            {
                "appName",
                new StrFormat
                {
                    EngBody = "Real Drink Simulator ",
                    RuBody = "Real Drink Simulator "
                }
            },
            {
                "shake",
                new StrFormat
                {
                    EngBody = "Shake!!!",
                    RuBody = "Потряси!!!"
                }
            }
        };
    }

    /// <summary>
    /// Logs the language on every call, and GetString calls it for every lookup.
    /// </summary>
    public stringFormatLang GetLanguage()
    {
        var lang = Application.systemLanguage;
        Debug.Log(lang);
        if (lang == SystemLanguage.Russian ||
            lang == SystemLanguage.Ukrainian)
            return stringFormatLang.Russian;
        return stringFormatLang.English;
    }

    /// <summary>
    /// E.g. "share" on a Ukrainian system gives "Поделиться", and "missing" gives "parse error".
    /// </summary>
    public string GetString(string key)
    {
        var res = "parse error";
        if (LocalizationDict.ContainsKey(key))
        {
            if (GetLanguage() == stringFormatLang.English)
            {
                res = LocalizationDict[key].EngBody;
            }
            else
            {
                res = LocalizationDict[key].RuBody;
            }
        }

        return res;
    }
}
