/*
 * Event data for progress reports: an integer progress, an untyped message, a time estimate and a
 * byte counter. The constructors chain, so every path sets Progress and Message and starts
 * Estimation at zero.
 */
using System;
using System.Linq;
using LANDAVEL.Client.EntityModel.Enum;

namespace LANDAVEL.Client.EntityModel
{
    public class ProgressEventArgs : EventArgs
    {
        /// <summary>
        /// whole job progress from begining to end
        /// </summary>
        public int Progress
        {
            get;
            set;
        }
        /// <summary>
        /// outgoing message from container
        /// </summary>
        public object Message
        {
            get;
            set;
        }
        /// <summary>
        /// estmated time onwer
        /// </summary>
        public TimeSpan Estimation
        {
            get;
            set;
        }
        /// <summary>
        /// bytes counter
        /// </summary>
        public long BytesRecieved { get; set; }

        public ProgressEventArgs(int CurrentProgress, object OutgoingMessage)
        {
            Progress = CurrentProgress;
            Message = OutgoingMessage;
            Estimation = TimeSpan.FromMilliseconds(0);
        }

        /// <summary>
        /// Leaves Message null and Estimation at zero.
        /// </summary>
        public ProgressEventArgs(int CurrentProgress)
            : this(CurrentProgress, null)
        {
        }

        /// <summary>
        /// Runs the two-argument constructor first, so Estimation is zero before it is replaced
        /// with the given span.
        /// </summary>
        public ProgressEventArgs(int CurrentProgress, object OutgoingMessage, TimeSpan estimation)
            : this(CurrentProgress, OutgoingMessage)
        {
            Progress = CurrentProgress;
            Message = OutgoingMessage;
            Estimation = estimation;
        }
    }
}
