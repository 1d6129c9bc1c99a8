using System;
using System.Collections.Generic;

namespace RaldaDor.Web.Helpers.Notification
{
    /// <summary>
    /// The toasts an action adds, in order. The layout shows them, on the next page when the
    /// action redirects.
    /// </summary>
    [Serializable]
    public class Toastr
    {
        public Toastr()
        {
            ToastMessages = new List<ToastMessage>();
        }

        public List<ToastMessage> ToastMessages { get; set; }

        public ToastMessage AddToastMessage(string title, string message, ToastType toastType)
        {
            var toast = new ToastMessage { Title = title, Message = message, ToastType = toastType };
            ToastMessages.Add(toast);
            return toast;
        }
    }
}
