/*
 * An exception type that carries only a message passed to the base Exception, with no extra state.
 */
using System;

namespace LANDAVEL.Client.EntityModel
{
    public class NoDataException : Exception
    {
        public NoDataException(string message)
            : base(message)
        {

        }
    }
}
