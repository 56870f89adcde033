using System.Collections.Generic;
using System.Runtime.Serialization;

namespace BTLocalizerGUI.LocalizerWCF
{
    /// <summary>A device model, by its product code.</summary>
    [DataContract]
    public class Device
    {
        [DataMember] public string Code { get; set; }
    }

    /// <summary>A language package (.lpz): its languages, the Unicode ranges it covers and the files it puts on the device.</summary>
    [DataContract]
    public class LPZFile
    {
        [DataMember] public string PackageName { get; set; }
        [DataMember] public string Version { get; set; }
        [DataMember] public List<SupportedLanguage> SupportedLanguages { get; set; }
        [DataMember] public List<string> UnicodeRangeList { get; set; }
        [DataMember] public List<FileForDevice> FilesForDevice { get; set; }
    }

    [DataContract]
    public class SupportedLanguage
    {
        [DataMember] public string Id { get; set; }
        [DataMember] public List<string> UnicodeRange { get; set; }
    }

    /// <summary>A file of a package, by its name in the folder the package is saved in.</summary>
    [DataContract]
    public class FileForDevice
    {
        [DataMember] public string Name { get; set; }
    }

    [DataContract]
    public class OperationResult
    {
        [DataMember] public bool Success { get; set; }
        [DataMember] public string Message { get; set; }
        [DataMember] public string StackTrace { get; set; }
    }

    /// <summary>A package as COM clients see it.</summary>
    public class LPZFileCOM
    {
        public string PackageName { get; set; }
    }

    /// <summary>A language as COM clients see it.</summary>
    public class SupportedLanguageCOM
    {
        public string Id { get; set; }
    }
}
