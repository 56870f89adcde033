namespace calravia.AddressBook.Utility
{
    /// <summary>What a background job of the editor hands back: success, or an error and its message.</summary>
    public class OperationResult
    {
        public enum OpResult
        {
            Error,
            Success
        }

        public OperationResult(OpResult res, string msg)
        {
            OperationRes = res;
            Msg = msg;
        }

        public OpResult OperationRes { get; private set; }

        public string Msg { get; private set; }
    }
}
