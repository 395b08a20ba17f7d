/*
 * Carries the outcome of an operation as a success flag, a message and an untyped payload. A new
 * result counts as successful until Success is set to false.
 */
namespace LANDAVEL.Client.EntityModel
{
    public class OperationResult
    {
        public bool Success { get; set; }
        public string Message { get; set; }
        public object Data { get; set; }

        public OperationResult()
        {
            Success = true;
        }
    }
}
