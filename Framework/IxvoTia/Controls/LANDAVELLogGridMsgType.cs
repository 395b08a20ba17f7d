/*
 * Lists the kinds of message a log grid entry can be tagged with.
 */
namespace IxvoTia.Controls
{
    public enum LANDAVELLogGridMsgType
    {
        Information,
        Error,
        Warning,
        Unknown
    }
}
