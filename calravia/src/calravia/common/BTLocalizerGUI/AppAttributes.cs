using System;
using System.Reflection;

namespace calravia.common.BTLocalizerGUI
{
  /// <summary>
  /// Different Software attributes
  /// </summary>
  public class AppAttributes
  {
    /// <summary>
    /// Software brand
    /// e.g. CalraVia
    /// </summary>
    public static string Brand
    {
      get { return _brand; }
      set { _brand = value; }
    }

    /// <summary>
    /// Software Friendly name
    /// e.g. SimpleProgram
    /// </summary>
    public static string SoftwareFriendlyName
    {
      get { return _softwareFriendlyName; }
      set
      {
        _softwareFriendlyName = value;
        // Rebuilt on every set, so it needs _ver loaded first; set before InitAppAttributes it
        // throws on the null _ver. Version 1.2 gives "Name_0102".
        _softwareNameWithVersion = string.Format("{0}_{1}{2}", _softwareFriendlyName, _ver.Major.ToString().PadLeft(2, '0'), _ver.Minor.ToString().PadLeft(2, '0'));
      }
    }

    /// <summary>
    /// Init Software attributes
    /// </summary>
    public static void InitAppAttributes()
    {
      // Must run before SoftwareFriendlyName is set, since its setter formats from _ver.
      _ver = Assembly.GetExecutingAssembly().GetName().Version;
      _softwareVersion = string.Format("{0}.{1}.{2}", _ver.Major.ToString(), _ver.Minor.ToString(), _ver.Build.ToString());
      SoftwareFriendlyName = "BTLocalizerGUI";
    }

    /// <summary>
    /// Get Software name with version
    /// e.g. SimpleProgram_0100, friendly name followed by major and minor version
    /// </summary>
    public static string SoftwareNameWithVersion
    {
      get { return _softwareNameWithVersion; }
    }

    /// <summary>
    /// Get software version
    /// </summary>
    public static string SoftwareVersion
    {
      get { return _softwareVersion; }
    }

    private static string _brand = "CalraVia";
    private static string _softwareFriendlyName;
    private static Version _ver = null;
    /// <summary>
    /// Stays empty until SoftwareFriendlyName is first set.
    /// </summary>
    private static string _softwareNameWithVersion = "";
    private static string _softwareVersion;
  }
}
