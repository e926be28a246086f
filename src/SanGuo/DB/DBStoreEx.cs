/*
 * Chooses a display language and fills the shared language dictionary from that language's table.
 * GetCurLanguage prefers a choice saved in PlayerPrefs over the device language, and falls back to
 * the first entry of languages when the choice is not listed there. LoadLanguage runs the loader
 * registered for that language, which copies its rows into mLanguageDic and empties the
 * per-language source table. It then points commonFont at the font with the same index in
 * languageFonts.
 */
namespace SanGuo.DB
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    public class DBStoreEx : DBStore
    {
        /// <summary>
        /// Supported languages. languageFonts is read at the same indices, so entry i of one list
        /// pairs with entry i of the other.
        /// </summary>
        public List<SystemLanguage> languages;
        public List<UIFont> languageFonts;
        public UIFont commonFont;
        public static string PrefsLanKey = "UserLanguage";
        private Dictionary<SystemLanguage, HandleLanguageLoad> mHandleLanguageLoadDic;

        /// <summary>
        /// Only Chinese is listed by default, although loaders for six languages are registered, so
        /// GetCurLanguage resolves to Chinese unless languages is extended.
        /// </summary>
        public DBStoreEx()
        {
            List<SystemLanguage> defaultLanguages = new List<SystemLanguage>();
            defaultLanguages.Add(SystemLanguage.Chinese);
            this.languages = defaultLanguages;
            this.languageFonts = new List<UIFont>();
            Dictionary<SystemLanguage, HandleLanguageLoad> loadHandlers = new Dictionary<SystemLanguage, HandleLanguageLoad>();
            loadHandlers.Add(SystemLanguage.Chinese, new HandleLanguageLoad(this.LoadLanguageCN));
            loadHandlers.Add(SystemLanguage.English, new HandleLanguageLoad(this.LoadLanguageEN));
            loadHandlers.Add(SystemLanguage.Thai, new HandleLanguageLoad(this.LoadLanguageTA));
            loadHandlers.Add(SystemLanguage.Vietnamese, new HandleLanguageLoad(this.LoadLanguageVT));
            loadHandlers.Add(SystemLanguage.Korean, new HandleLanguageLoad(this.LoadLanguageKR));
            loadHandlers.Add(SystemLanguage.Japanese, new HandleLanguageLoad(this.LoadLanguageJP));
            this.mHandleLanguageLoadDic = loadHandlers;
        }

        /// <summary>
        /// Returns a SystemLanguage value as an int. For example, with no saved key, an English
        /// device and languages holding only Chinese, the result is Chinese. If languages is empty,
        /// the saved or device value is returned even when no loader exists for it.
        /// </summary>
        public int GetCurLanguage()
        {
            int systemLanguage = (int) Application.systemLanguage;
            if (PlayerPrefs.HasKey(PrefsLanKey))
            {
                systemLanguage = PlayerPrefs.GetInt(PrefsLanKey);
            }
            if (!this.languages.Contains((SystemLanguage) systemLanguage) && (this.languages.Count > 0))
            {
                systemLanguage = (int) this.languages[0];
            }
            return systemLanguage;
        }

        /// <summary>
        /// Copies each key and text of the Chinese table into mLanguageDic as a Language, then
        /// clears the source table so the texts live only in the merged dictionary. Add throws on a
        /// key that is already present, so mLanguageDic must start empty, which LoadLanguage checks
        /// before calling any loader.
        /// </summary>
        private void LoadLanguageCN(string pfile, int curLanguage)
        {
            base.LoadLanguageCN();
            Dictionary<string, LanguageCN> table = base.LanguageCNDic();
            List<string> keys = new List<string>(table.Keys);
            for (int i = 0; i < keys.Count; i++)
            {
                string key = keys[i];
                Language item = new Language {
                    Value = table[key].Value
                };
                item.Key = key;
                this.mLanguageDic.Add(key, item);
            }
            table.Clear();
            table = null;
        }

        /// <summary>
        /// Same copy-and-clear as LoadLanguageCN, using the English table.
        /// </summary>
        private void LoadLanguageEN(string pfile, int curLanguage)
        {
            base.LoadLanguageEN();
            Dictionary<string, LanguageEN> table = base.LanguageENDic();
            List<string> keys = new List<string>(table.Keys);
            for (int i = 0; i < keys.Count; i++)
            {
                string key = keys[i];
                Language item = new Language {
                    Value = table[key].Value
                };
                item.Key = key;
                this.mLanguageDic.Add(key, item);
            }
            table.Clear();
            table = null;
        }

        private void LoadLanguageJP(string pfile, int curLanguage)
        {
            base.LoadLanguageJP();
            Dictionary<string, LanguageJP> table = base.LanguageJPDic();
            List<string> keys = new List<string>(table.Keys);
            for (int i = 0; i < keys.Count; i++)
            {
                string key = keys[i];
                Language item = new Language {
                    Value = table[key].Value
                };
                item.Key = key;
                this.mLanguageDic.Add(key, item);
            }
            table.Clear();
            table = null;
        }

        private void LoadLanguageKR(string pfile, int curLanguage)
        {
            base.LoadLanguageKR();
            Dictionary<string, LanguageKR> table = base.LanguageKRDic();
            List<string> keys = new List<string>(table.Keys);
            for (int i = 0; i < keys.Count; i++)
            {
                string key = keys[i];
                Language item = new Language {
                    Value = table[key].Value
                };
                item.Key = key;
                this.mLanguageDic.Add(key, item);
            }
            table.Clear();
            table = null;
        }

        /// <summary>
        /// Same copy-and-clear as LoadLanguageCN, using the Thai table.
        /// </summary>
        private void LoadLanguageTA(string pfile, int curLanguage)
        {
            base.LoadLanguageTA();
            Dictionary<string, LanguageTA> table = base.LanguageTADic();
            List<string> keys = new List<string>(table.Keys);
            for (int i = 0; i < keys.Count; i++)
            {
                string key = keys[i];
                Language item = new Language {
                    Value = table[key].Value
                };
                item.Key = key;
                this.mLanguageDic.Add(key, item);
            }
            table.Clear();
            table = null;
        }

        private void LoadLanguageVT(string pfile, int curLanguage)
        {
            base.LoadLanguageVT();
            Dictionary<string, LanguageVT> table = base.LanguageVTDic();
            List<string> keys = new List<string>(table.Keys);
            for (int i = 0; i < keys.Count; i++)
            {
                string key = keys[i];
                Language item = new Language {
                    Value = table[key].Value
                };
                item.Key = key;
                this.mLanguageDic.Add(key, item);
            }
            table.Clear();
            table = null;
        }

        public override bool LoadLanguage()
        {
            // Loading happens only while the merged dictionary is empty. Once it is filled, later
            // calls change neither the texts nor the font.
            if (this.mLanguageDic.Count == 0)
            {
                string pfile = this.dbPath + "Language";
                this.mLanguageDic.Clear();
                int curLanguage = this.GetCurLanguage();
                // A language with no registered loader leaves the dictionary empty and the font
                // unchanged, and the method still returns true.
                if (this.mHandleLanguageLoadDic.ContainsKey((SystemLanguage) curLanguage))
                {
                    this.mHandleLanguageLoadDic[(SystemLanguage) curLanguage](pfile, curLanguage);
                    for (int i = 0; i < this.languages.Count; i++)
                    {
                        if (((int) this.languages[i]) == curLanguage)
                        {
                            // languageFonts needs an entry at each index matched here. With
                            // languages [Chinese] and languageFonts [f], choosing Chinese sets
                            // commonFont.replacement to f. A null font at that index leaves the
                            // replacement as it was.
                            if ((this.commonFont != null) && (this.languageFonts[i] != null))
                            {
                                this.commonFont.replacement = this.languageFonts[i];
                            }
                            break;
                        }
                    }
                }
            }
            return true;
        }

        public delegate void HandleLanguageLoad(string pfile, int curLanguage);
    }
}
