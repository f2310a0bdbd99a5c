namespace IXVEVO.SCCM.Asset
{
    /// <summary>
    /// A window that shows progress while a part of it runs an asynchronous operation.
    /// </summary>
    public interface IAsyncProgressVisible
    {
        void OnAsyncOperationStarted(object sender);
        void OnAsyncOperationFinished(object sender);
    }
}
