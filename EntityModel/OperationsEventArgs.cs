/*
 * Event arguments that wrap an OperationalState and record the moment they were created, converted
 * to UTC. The one-argument constructor chains to the parameterless one, so both constructors set
 * TimeStamp.
 */
using System;

namespace LANDAVEL.Client.EntityModel
{
    public class OperationsEventArgs : EventArgs
    {
        public OperationalState State { get; set; }

        public DateTime TimeStamp { get; set; }

        public OperationsEventArgs()
        {
            this.TimeStamp = System.DateTime.Now.ToUniversalTime();

        }

        public OperationsEventArgs(OperationalState OpState)
            : this()
        {
            this.State = OpState;
        }
    }
}
