namespace Utilities
{
    /// <summary>
    /// The thread pools the progress view resizes and reads: yt adds a worker, yL removes the
    /// last one and yK returns the list of workers.
    /// </summary>
    public abstract class WorkerBase
    {
        public abstract void yt();

        public abstract void yL();

        public abstract object yK();
    }
}
