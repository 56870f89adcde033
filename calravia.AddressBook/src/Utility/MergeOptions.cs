namespace calravia.AddressBook.Utility
{
    /// <summary>
    /// The choice made in MergeForm when both the project and an uploaded database exist.
    /// </summary>
    public enum MergeOptions
    {
        useAppDb = 0,
        useUploadDb,
        mergeDb,
        doNothing
    }
}
