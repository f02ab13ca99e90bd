namespace Core.Documents.History
{
    /// <summary>
    /// One level of the HistoryManager's transaction stack; it marks where a nested transaction
    /// began, so EndTransaction can close down to it.
    /// </summary>
    internal class Transaction
    {
    }
}
