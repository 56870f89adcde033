namespace calravia.AddressBook.Utility
{
    /// <summary>The job the editor's background worker runs.</summary>
    public enum WorkerTask
    {
        undefined,
        importContacts,
        saveDbApp,
        readDbApp
    }
}
