/*
 * Generic envelope for the result of a call. GetResponse marks success and carries the data. The
 * three GetErrorResponse overloads mark failure with one or many error strings, and two of them
 * also record the host. On success Errors and Host stay null, and on failure Data keeps the
 * default value of T.
 */
using System.Collections.Generic;

namespace LANDAVEL.Client.EntityModel
{
    public class ApiResponse<T>
    {
        public T Data { get; set; }
        public bool Success { get; set; }
        public string Host { get; set; }
        public IEnumerable<string> Errors { get; set; }

        public static ApiResponse<T> GetResponse(T data)
        {
            return new ApiResponse<T>
            {
                Success = true,
                Data = data
            };
        }

        /// <summary>
        /// Wraps the single message in a new one-item list, so Errors is never null on this path.
        /// </summary>
        public static ApiResponse<T> GetErrorResponse(string host, string errorDesc)
        {
            return new ApiResponse<T>
            {
                Host = host,
                Success = false,
                Errors = new List<string> { errorDesc }
            };
        }

        /// <summary>
        /// The sequence is assigned as given, so Errors is null when null is passed and reflects
        /// any later change to a list passed in.
        /// </summary>
        public static ApiResponse<T> GetErrorResponse(string host, IEnumerable<string> errors)
        {
            return new ApiResponse<T>
            {
                Host = host,
                Success = false,
                Errors = errors
            };
        }

        public static ApiResponse<T> GetErrorResponse(string errorDesc)
        {
            return new ApiResponse<T>
            {
                Success = false,
                Errors = new List<string> { errorDesc }
            };
        }   

    }
}
