/*
 * Exception type for the service. One constructor takes a Windows error code and uses its system
 * message text from Utils.FormatErrorCode.
 */
using System;

namespace LANDAVEL.LogService
{
    internal class ServiceException : Exception
    {
        public ServiceException()
            : base()
        {
        }

        public ServiceException(string message)
            : base(message)
        {

        }

        /// <summary>
        /// If FormatErrorCode returns null, the base Exception supplies its default message.
        /// </summary>
        public ServiceException(int winApiErrorCode)
            : base(Utils.FormatErrorCode(winApiErrorCode))
        {

        }

        public ServiceException(string message, Exception innerException)
            : base(message, innerException)
        {

        }
    }
}
