using System;
using System.Threading;
using LANDAVEL.Client.EntityModel;

namespace TalneVan
{
    /// <summary>Base of the controllers that run their work in the background.</summary>
    public class BaseWrapper
    {
        /// <summary>
        /// Runs work(parameters) on a pool thread; then onComplete({ method name, result }) or, when it throws,
        /// onFail({ method name, exception }). The runner reports no progress of its own.
        /// </summary>
        public void PerformBackgroundTask(LANDAVELDelegates.WorkerDelegate work, object[] parameters, LANDAVELDelegates.ActionFired onComplete, LANDAVELDelegates.ProgressChanged onProgress, LANDAVELDelegates.ActionFired onFail)
        {
            ThreadPool.QueueUserWorkItem(state =>
            {
                object result;
                try
                {
                    result = work(parameters);
                }
                catch (Exception ex)
                {
                    if (onFail != null)
                    {
                        onFail(new object[] { work.Method.Name, ex });
                    }
                    return;
                }
                if (onComplete != null)
                {
                    onComplete(new object[] { work.Method.Name, result });
                }
            });
        }
    }
}
