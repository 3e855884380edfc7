namespace FFsplit.Objects
{
    /// <summary>
    /// Minimal class for a task that runs on a background thread
    /// </summary>
    class WebTask
    {
        /// <summary>
        /// Task success
        /// </summary>
        public bool Succes { get; private set; }
        /// <summary>
        /// Asyncronous returned result
        /// </summary>
        public object Result { get; private set; }
        /// <summary>
        /// Create a failed task
        /// </summary>
        public WebTask()
        {
            // A failed task never carries a result, so callers should read Succes before Result.
            Succes = false;
            Result = null;
        }
        /// <summary>
        /// Create a succesful task
        /// </summary>
        /// <param name="result">The objectresult of the task</param>
        public WebTask(object result)
        {
            // Succeeding only means the work finished; the result itself may still be null.
            Succes = true;
            Result = result;
        }
    }
}
