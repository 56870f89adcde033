namespace calravia.AddressBook.Managers
{
    /// <summary>The folders that Init hands to the address book.</summary>
    enum FolderType
    {
        appDBFolder,
        appDBTplFolder,
        impDBFolder,
        imgDBFolder,
        tmpFolder
    }

    enum FolderAttribute
    {
        undefined
    }
}
