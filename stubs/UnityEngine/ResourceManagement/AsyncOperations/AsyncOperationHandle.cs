// Stand-in for the Unity Addressables operation handle (UnityEngine.ResourceManagement.AsyncOperations): already complete when returned.
namespace UnityEngine.ResourceManagement.AsyncOperations
{
    public enum AsyncOperationStatus
    {
        None = 0,
        Succeeded = 1,
        Failed = 2,
    }

    public struct AsyncOperationHandle<TObject>
    {
        private readonly TObject m_result;

        internal AsyncOperationHandle(TObject result)
        {
            m_result = result;
        }

        public bool IsDone
        {
            get { return true; }
        }

        /// <summary>
        /// Always Succeeded here, whereas in Addressables a failed load reports Failed.
        /// </summary>
        public AsyncOperationStatus Status
        {
            get { return AsyncOperationStatus.Succeeded; }
        }

        public TObject Result
        {
            get { return m_result; }
        }
    }
}
