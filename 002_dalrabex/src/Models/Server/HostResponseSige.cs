/*
 * Two identical reply envelopes, each with an Ok flag, a typed Value and a Message; they differ
 * only in name.
 */
namespace dalrabex.Models.Server
{
    public class HostResponseSige<T>
    {
        public bool Ok { get; set; }
        public T Value { get; set; }
        public string Message { get; set; }
    }

    public class HostResponse<T>
    {
        public bool Ok { get; set; }
        public T Value { get; set; }
        public string Message { get; set; }
    }
}
