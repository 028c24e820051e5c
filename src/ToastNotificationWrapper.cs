/*
 * Shows Windows toast notifications with a title and message and reports activation, dismissal or
 * failure to caller-supplied delegates, together with an integer event number given when each
 * toast was shown. ShowNotification records each toast in a list paired with its number and
 * attaches three handlers. When an event fires, the handler finds the entry by comparing Content,
 * invokes the matching delegate with the number (or -1) and an EventArgs, and drops the entry.
 * SetCallbacks may be called at any time, since the handlers read the delegate fields only when an
 * event fires.
 */
using System;
using Windows.Data.Xml.Dom;
using Windows.UI.Notifications;

namespace ToastNotificationsLib
{
    public class ToastNotificationWrapper
    {
        /// <summary>
        /// Pairs a shown toast with the caller's event number so the handlers can report which
        /// notification fired.
        /// </summary>
        private class ToastToEventType
        {
            public ToastToEventType(ToastNotification toast, int eventType)
            {
                Toast = toast;
                EventType = eventType;
            }
            public ToastNotification Toast { get; set; }
            public int EventType { get; set; }
        }

        private const string APP_ID = "YOUR_APP_USER_MODEL_ID";

        /// <summary>
        /// These are untyped Delegates called through DynamicInvoke with an int and an EventArgs,
        /// so each supplied delegate must accept exactly those two arguments.
        /// </summary>
        private Delegate _toastActivated;
        private Delegate _toastDismissed;
        private Delegate _toastFailed;
        private ToastNotifier _notifier;
        /// <summary>
        /// Holds one entry per shown toast until one of its handlers removes it.
        /// </summary>
        private System.Collections.Generic.List<ToastToEventType> _toastToEventType;

        public ToastNotificationWrapper()
        {
            this._toastActivated = null;
            this._toastDismissed = null;
            this._toastFailed = null;
            this._notifier = ToastNotificationManager.CreateToastNotifier(APP_ID);
            _toastToEventType = new System.Collections.Generic.List<ToastToEventType>();
        }

        /// <summary>
        /// Any argument may be null, in which case the matching handler skips its callback but
        /// still removes the entry.
        /// </summary>
        public void SetCallbacks(Delegate toastActivated, Delegate toastDismissed, Delegate toastFailed)
        {
            this._toastActivated = toastActivated;
            this._toastDismissed = toastDismissed;
            this._toastFailed = toastFailed;
        }

        private void toast_Failed(ToastNotification sender, ToastFailedEventArgs args)
        {
            // Takes the first entry whose Content equals the sender's under ==. If none matches,
            // the callback gets -1, and Remove(null) simply returns false.
            var toastToEventType = _toastToEventType.Find(t => t.Toast.Content == sender.Content);
            if (_toastFailed != null)
            {
                var eventType = toastToEventType == null ? -1 : toastToEventType.EventType;
                _toastFailed.DynamicInvoke(eventType, new EventArgs());
            }

            _toastToEventType.Remove(toastToEventType);
        }

        private void toast_Dismissed(ToastNotification sender, ToastDismissedEventArgs args)
        {
            // The entry is removed before the callback here; like the other callbacks, the
            // dismissed callback gets the event number, or -1 if nothing matches.
            var toastToEventType = _toastToEventType.Find(t => t.Toast.Content == sender.Content);
            _toastToEventType.Remove(toastToEventType);

            if (_toastDismissed != null)
            {
                var eventType = toastToEventType == null ? -1 : toastToEventType.EventType;
                _toastDismissed.DynamicInvoke(eventType, new EventArgs());
            }
        }

        void toast_Activated(ToastNotification sender, Object args)
        {
            // Same lookup as toast_Failed: the callback runs first, then the entry is removed.
            var toastToEventType = _toastToEventType.Find(t => t.Toast.Content == sender.Content);
            if (_toastActivated != null)
            {
                var eventType = toastToEventType == null ? -1 : toastToEventType.EventType;
                _toastActivated.DynamicInvoke(eventType, new EventArgs());
            }
            _toastToEventType.Remove(toastToEventType);
        }

        public void ShowNotification(string title, string msg, bool longDuration, int eventType)
        {
            // The ToastText02 template has two text elements: index 0 takes the title and index 1
            // takes the message.
            XmlDocument toastXml = ToastNotificationManager.GetTemplateContent(ToastTemplateType.ToastText02);
            XmlNodeList toastTextElements = toastXml.GetElementsByTagName("text");

            toastTextElements[0].AppendChild(toastXml.CreateTextNode(title));
            toastTextElements[1].AppendChild(toastXml.CreateTextNode(msg));

            XmlNodeList toastNodeList;
            XmlElement toastElement;

            // When longDuration is false, the template's default duration is kept.
            if (longDuration)
            {
                toastNodeList = toastXml.GetElementsByTagName("toast");
                toastElement = (XmlElement)toastNodeList[0];
                toastElement.SetAttribute("duration", "long");
            }

            ToastNotification toast = new ToastNotification(toastXml);
            toast.Activated += toast_Activated;
            toast.Dismissed += toast_Dismissed;
            toast.Failed += toast_Failed;

            // The entry is added before Show, so a handler fired by the shown toast can find it.
            _toastToEventType.Add(new ToastToEventType(toast, eventType));
            _notifier.Show(toast);
        }
    }
}
