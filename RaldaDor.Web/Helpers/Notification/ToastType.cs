namespace RaldaDor.Web.Helpers.Notification
{
    /// <summary>
    /// The kind of a toast, which sets its colour.
    /// </summary>
    public enum ToastType
    {
        Error,
        Info,
        Success,
        Warning
    }
}
