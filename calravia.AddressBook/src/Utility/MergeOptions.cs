namespace calravia.AddressBook.Utility
{
    /// <summary>
    /// The choice made in MergeForm when both the project and an uploaded database exist;
    /// useAppDb must stay 0 (MainForm tests the choice against 0).
    /// </summary>
    public enum MergeOptions
    {
        useAppDb = 0,
        useUploadDb,
        mergeDb,
        doNothing
    }
}
