/*
 * Exposes each chooser text as a property whose getter calls Get with no argument. The compiler
 * then passes the property's own name, and that name is the resource key looked up in the embedded
 * Lang resources.
 */
using System.Resources;
using System.Runtime.CompilerServices;

namespace BTLanguageChooser.Resources
{
    /// <summary>
    /// Strongly typed access to the chooser's texts (Lang.resx), in the thread's UI culture.
    /// </summary>
    internal static class Lang
    {
        /// <summary>
        /// Created once; the base name must match the embedded resource's name, or lookups throw
        /// MissingManifestResourceException.
        /// </summary>
        private static readonly ResourceManager _rm = new ResourceManager("BTLanguageChooser.Resources.Lang", typeof(Lang).Assembly);

        /// <summary>
        /// GetString looks in the current UI culture and returns null when no entry has that key.
        /// </summary>
        private static string Get([CallerMemberName] string name = null)
        {
            return _rm.GetString(name);
        }

        /// <summary>
        /// Renaming any of these properties changes the key it reads: changeLanguage reads the
        /// entry named "changeLanguage".
        /// </summary>
        internal static string changeLanguage { get { return Get(); } }
        internal static string cancel { get { return Get(); } }
        internal static string confirm { get { return Get(); } }
        internal static string italian { get { return Get(); } }
        internal static string french { get { return Get(); } }
        internal static string english { get { return Get(); } }
        internal static string german { get { return Get(); } }
        internal static string spanish { get { return Get(); } }
        internal static string flemish { get { return Get(); } }
        internal static string portuguese { get { return Get(); } }
        internal static string arabic { get { return Get(); } }
        internal static string simplifiedChinese { get { return Get(); } }
        internal static string traditionalChinese { get { return Get(); } }
        internal static string polish { get { return Get(); } }
        internal static string slovenian { get { return Get(); } }
        internal static string hungarian { get { return Get(); } }
        internal static string croatian { get { return Get(); } }
        internal static string turkish { get { return Get(); } }
        internal static string russian { get { return Get(); } }
        internal static string greek { get { return Get(); } }
    }
}
