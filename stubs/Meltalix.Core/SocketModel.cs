// Stand-in for the service framework's socket model: a request names a public static method of the
// service and carries its argument as JSON text; the reply carries the method's result as JSON text.
using Meltalix.Core.Utilities;

namespace Meltalix.Core.SocketModel
{
    public class SocketRequest
    {
        public string Method { get; set; }
        public string Data { get; set; }

        public void SetData(object data)
        {
            Data = JsonHelper.Serialize(data);
        }

        public T ParseData<T>()
        {
            return JsonHelper.Deserialize<T>(Data);
        }
    }

    public class SocketResponse
    {
        public bool IsSuccess { get; set; }
        public string Message { get; set; }
        public string Data { get; set; }

        public T ParseData<T>()
        {
            return JsonHelper.Deserialize<T>(Data);
        }

        public static SocketResponse SuccessResponse(object data)
        {
            return new SocketResponse { IsSuccess = true, Message = "success", Data = JsonHelper.Serialize(data) };
        }

        public static SocketResponse ErrorResponse(string message)
        {
            return new SocketResponse { IsSuccess = false, Message = message };
        }
    }
}
