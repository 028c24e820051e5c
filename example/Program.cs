/*
 * Registers three callbacks that print each toast event with its number, then shows three numbered
 * toasts.
 */
using System;
using ToastNotificationsLib;

var toasts = new ToastNotificationWrapper();
toasts.SetCallbacks(
    new Action<int, EventArgs>((eventType, e) => Console.WriteLine("activated " + eventType)),
    new Action<int, EventArgs>((eventType, e) => Console.WriteLine("dismissed " + eventType)),
    new Action<int, EventArgs>((eventType, e) => Console.WriteLine("failed " + eventType)));

toasts.ShowNotification("Build finished", "All projects built.", false, 1);
// True here asks for a long-duration toast; the other two are written without a duration.
toasts.ShowNotification("Download ready", "report.pdf is saved.", true, 2);
toasts.ShowNotification("Backup failed", "The backup disk is full.", false, 3);
