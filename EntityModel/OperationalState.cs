/*
 * Snapshot of a running operation: which operation it is, its state, a progress value, an untyped
 * message, and input and output parameter arrays. The parameterless constructor leaves every field
 * at its default, meaning zero progress and null message and arrays. The full constructor stores
 * each argument as given. The arrays are kept as the same references, so later changes to the
 * caller's arrays show through.
 */
using System;

namespace LANDAVEL.Client.EntityModel
{
    public class OperationalState
    {
        private Operations operation;
        public Operations Operation
        {
            get { return operation; }
            set { operation = value; }
        }

        private OperationStates operationState;
        public OperationStates OperationState
        {
            get { return operationState; }
            set { operationState = value; }
        }

        private int progress;
        /// <summary>
        /// No range is enforced, so any int, including a negative one, is accepted.
        /// </summary>
        public int Progress
        {
            get { return progress; }
            set { progress = value; }
        }

        private object message;
        public object Message { get { return message; } set { message = value; } }

        private object[] inParameters;

        /// <summary>
        /// Input object abount current operation state
        /// </summary>
        public object[] InParameters
        {
            get { return inParameters; }
            set { inParameters = value; }
        }

        private object[] outParameters;
        public object[] OutParameters
        {
            get { return outParameters; }
            set { outParameters = value; }
        }

        public OperationalState()
        {

        }

        /// <summary>
        /// The parameters share the property names, so the body writes the backing fields through
        /// this to keep the two apart. The argument named OperationalState is the state value, not
        /// the class.
        /// </summary>
        public OperationalState(Operations Operation, OperationStates OperationalState, int Progress, object Message, object[] InParameters, object[] OutParameters)
        {
            this.operation = Operation;
            this.operationState = OperationalState;
            this.progress = Progress;
            this.message = Message;
            this.inParameters = InParameters;
            this.outParameters = OutParameters;
        }
    }
}
