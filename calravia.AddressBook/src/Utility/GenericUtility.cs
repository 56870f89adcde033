using calravia.BTTemplate;

namespace calravia.AddressBook.Utility
{
    /// <summary>
    /// Holds the theme parser that RunEmbedded hands in; the forms apply it when they open.
    /// </summary>
    public static class GenericUtility
    {
        public static BTThemeParser ThemeParser { get; set; }
    }
}
