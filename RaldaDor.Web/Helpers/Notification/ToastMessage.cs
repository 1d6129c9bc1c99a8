using System;

namespace RaldaDor.Web.Helpers.Notification
{
    /// <summary>
    /// One toast: a title, a message and its kind.
    /// </summary>
    [Serializable]
    public class ToastMessage
    {
        public string Title { get; set; }
        public string Message { get; set; }
        public ToastType ToastType { get; set; }
    }
}
