// Stand-in for the Windows toast platform (Windows.UI.Notifications), which exists only on Windows.
// ToastNotifier.Show stands in for the screen and the person at it: it writes the toast as one line
// to standard output, then reads the person's answer as one line from standard input and raises the
// toast's event before it returns: "a" Activated, "d" Dismissed, "f" Failed; any other line, or none,
// raises nothing and the toast stays shown.
using System;
using Windows.Data.Xml.Dom;

namespace Windows.UI.Notifications
{
    public enum ToastTemplateType
    {
        ToastText02
    }

    public class ToastDismissedEventArgs
    {
    }

    public class ToastFailedEventArgs
    {
    }

    public static class ToastNotificationManager
    {
        public static XmlDocument GetTemplateContent(ToastTemplateType type)
        {
            var content = new XmlDocument();
            content.LoadXml("<toast><visual><binding template=\"" + type
                + "\"><text id=\"1\"/><text id=\"2\"/></binding></visual></toast>");
            return content;
        }

        public static ToastNotifier CreateToastNotifier(string applicationId)
        {
            return new ToastNotifier(applicationId);
        }
    }

    public class ToastNotification
    {
        public ToastNotification(XmlDocument content)
        {
            Content = content;
        }

        public XmlDocument Content { get; }

        public event Action<ToastNotification, object> Activated;
        public event Action<ToastNotification, ToastDismissedEventArgs> Dismissed;
        public event Action<ToastNotification, ToastFailedEventArgs> Failed;

        internal void Answer(string answer)
        {
            switch (answer)
            {
                case "a":
                    Activated?.Invoke(this, new object());
                    break;
                case "d":
                    Dismissed?.Invoke(this, new ToastDismissedEventArgs());
                    break;
                case "f":
                    Failed?.Invoke(this, new ToastFailedEventArgs());
                    break;
            }
        }
    }

    public class ToastNotifier
    {
        private readonly string _applicationId;

        public ToastNotifier(string applicationId)
        {
            _applicationId = applicationId;
        }

        public void Show(ToastNotification toast)
        {
            Console.WriteLine(_applicationId + " " + toast.Content.OuterXml);
            toast.Answer(Console.ReadLine());
        }
    }
}
