using System.Globalization;
using System.Reflection;
using System.Resources;

namespace calravia.common.ResManager
{
    /// <summary>Strings of the named .resources embedded in an assembly (a .resx, per-culture satellites beside it).</summary>
    public class ResXResourceManager : ResourceManager
    {
        public ResXResourceManager(string baseName, Assembly assembly) : base(baseName, assembly) { }
    }

    /// <summary>Text resources by key, in the given culture (the thread's UI culture when null); a missing key gives the key.</summary>
    public class TxtResourceManager : ResXResourceManager
    {
        public CultureInfo Culture { get; set; }

        public TxtResourceManager(string baseName, Assembly assembly, CultureInfo culture = null) : base(baseName, assembly)
        {
            Culture = culture;
        }

        public override string GetString(string key)
        {
            return base.GetString(key, Culture) ?? key;
        }

        public string GetString(string key, params object[] args)
        {
            // Calls with a key alone come here too (overload rules), so a text is formatted only with arguments.
            string text = ((ResourceManager)this).GetString(key);
            return args.Length == 0 ? text : string.Format(text, args);
        }
    }
}
