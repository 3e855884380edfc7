/*
 * Pairs a success flag with a result object: the empty constructor records failure with a null
 * result, and the other records success.
 */
namespace FFsplit.Core
{
    class WebTask
    {
        public bool Succes { get; private set; }
        public object Result { get; private set; }

        public WebTask()
        {
            Succes = false;
            Result = null;
        }

        public WebTask(object result)
        {
            Succes = true;
            Result = result;
        }
    }
}
