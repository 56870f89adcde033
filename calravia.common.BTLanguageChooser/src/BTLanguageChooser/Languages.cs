namespace BTLanguageChooser
{
    /// <summary>
    /// The languages the chooser offers; each name is the code the program keeps (zh_CN stands for zh-CN).
    /// </summary>
    public enum Languages { it, fr, en, de, es, nl, pt, zh_CN, zh_TW, ar, hr, hu, pl, sl, el, ru, tr }
}
