using System.Globalization;
using System.Reflection;

namespace calravia.common.ResManager
{
    /// <summary>The messages of an assembly in a language: its embedded "&lt;assembly name&gt;.Resources.Lang" resources.</summary>
    public static class LanguageManager
    {
        public static TxtResourceManager InitLanguage(string lang, Assembly assembly)
        {
            return new TxtResourceManager(assembly.GetName().Name + ".Resources.Lang", assembly, new CultureInfo(lang));
        }
    }
}
