using System;
using System.Collections.Generic;
using calravia.BTTemplate;

namespace BTLanguageChooser
{
    /// <summary>
    /// Holds the chooser's theme and the languages it may offer.
    /// </summary>
    public class Manager
    {
        private readonly List<Languages> _available = new List<Languages>();

        public BTThemeParser ThemeParser { get; set; }

        /// <summary>
        /// Reads the available languages: their names separated by ';', e.g. "it;en;zh_CN". Other names are ignored.
        /// </summary>
        public void SetAvailableLanguages(string languages)
        {
            _available.Clear();
            foreach (string s in (languages ?? "").Split(';'))
                if (Enum.IsDefined(typeof(Languages), s.Trim()))
                    _available.Add((Languages)Enum.Parse(typeof(Languages), s.Trim()));
        }

        public bool IsAvailableLanguage(Languages lang)
        {
            return _available.Contains(lang);
        }
    }
}
