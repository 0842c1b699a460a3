namespace Meltalix.LorriRia.Document.Web.Output
{
    /// <summary>
    /// A reply: Status 0 when it succeeded, 1 when it failed (or another code), and its message.
    /// </summary>
    public class ResponseMessage<T>
    {
        public int Status { get; set; }
        public string Message { get; set; }
        public T Data { get; set; }
    }

    /// <summary>
    /// The reply of an operation that returns no data.
    /// </summary>
    public class ResponseMessageDocumentOperation
    {
        public int Status { get; set; }
        public string Message { get; set; }
    }

    /// <summary>
    /// The reply of a list: its data and the total of the whole query.
    /// </summary>
    public class ResponseMessageDocumentList<T> : ResponseMessage<T>
    {
        public string Total { get; set; }
    }
}
