/*
 * Notification data with value equality: two toasts match when Sender, Title, Message and Severity
 * all agree.
 */
using System;
using Wintoys.Core.Constants;

namespace Wintoys.Data.Entities
{
    public class Toast()
    {
        public ToastSeverity Severity { get; set; }
        public string Title { get; set; }
        public string Message { get; set; }
        public bool IsClosable { get; set; }
        public string Sender { get; set; }

        /// <summary>
        /// IsClosable is left out of both Equals and GetHashCode, so toasts differing only in it
        /// count as equal; the exact type check keeps instances of different subclasses unequal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is null || GetType() != obj.GetType())
                return false;

            var toast = (Toast)obj;

            return Sender == toast.Sender && Title == toast.Title && Message == toast.Message && Severity == toast.Severity;
        }

        public override int GetHashCode()
        {
            return HashCode.Combine(Sender, Title, Message, Severity);
        }
    }
}
