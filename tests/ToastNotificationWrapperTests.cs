/*
 * Drives the notification wrapper through the console: each test feeds scripted answer lines on
 * standard input, collects the written toast lines, and checks the XML and which callbacks ran
 * with which number.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace ToastNotificationsLib.Tests
{
    // All in one class: the stand-in notifier talks through the shared console.
    public class ToastNotificationWrapperTests
    {
        /// <summary>
        /// Each callback appends its event name and number here, so a test can check call order
        /// with one equality assert.
        /// </summary>
        private readonly List<string> _calls = new List<string>();
        private readonly StringWriter _output = new StringWriter();

        /// <summary>
        /// Each shown toast reads one answer line, in order. Once the reader runs out, ReadLine
        /// returns null, which raises no event.
        /// </summary>
        private ToastNotificationWrapper Wrapper(string answers, bool withCallbacks = true)
        {
            Console.SetIn(new StringReader(answers));
            Console.SetOut(_output);
            var wrapper = new ToastNotificationWrapper();
            if (withCallbacks)
            {
                wrapper.SetCallbacks(
                    new Action<int, EventArgs>((eventType, e) => _calls.Add("activated " + eventType)),
                    new Action<int, EventArgs>((eventType, e) => _calls.Add("dismissed " + eventType)),
                    new Action<int, EventArgs>((eventType, e) => _calls.Add("failed " + eventType)));
            }
            return wrapper;
        }

        [Fact]
        public void ShowWritesTitleMessageAndLongDurationOnlyWhenAsked()
        {
            // Empty input leaves both toasts unanswered, so no callback should run.
            var wrapper = Wrapper("");
            wrapper.ShowNotification("Title", "Message", true, 1);
            wrapper.ShowNotification("Short", "Body", false, 2);

            // Each toast writes one line, so index 0 holds the first toast and index 1 the second.
            var lines = _output.ToString().Split(Environment.NewLine);
            Assert.StartsWith("YOUR_APP_USER_MODEL_ID ", lines[0]);
            Assert.Contains("<toast duration=\"long\">", lines[0]);
            Assert.Contains("<text id=\"1\">Title</text><text id=\"2\">Message</text>", lines[0]);
            Assert.DoesNotContain("duration", lines[1]);
            Assert.Contains("<text id=\"1\">Short</text><text id=\"2\">Body</text>", lines[1]);
            Assert.Empty(_calls);
        }

        [Fact]
        public void AnswersCallTheMatchingCallbacks()
        {
            // Answers pair with toasts in order: toast 7 gets "a", toast 8 gets "d" and toast 9
            // gets "f".
            var wrapper = Wrapper("a\nd\nf\n");
            wrapper.ShowNotification("One", "First", false, 7);
            wrapper.ShowNotification("Two", "Second", false, 8);
            wrapper.ShowNotification("Three", "Third", false, 9);

            Assert.Equal(new[] { "activated 7", "dismissed 8", "failed 9" }, _calls);
        }

        [Fact]
        public void NullCallbacksAreNotCalled()
        {
            // The answers still raise events here, but no callbacks are set. The test passes only
            // if none of them throws.
            var wrapper = Wrapper("a\nd\nf\n", withCallbacks: false);
            wrapper.ShowNotification("One", "First", false, 1);
            wrapper.ShowNotification("Two", "Second", false, 2);
            wrapper.ShowNotification("Three", "Third", false, 3);

            // RemoveEmptyEntries drops the empty piece after the final newline, which leaves one
            // entry per toast.
            Assert.Equal(3, _output.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries).Length);
        }

        [Fact]
        public void ActivationReportsTheActivatedToastsNumberWhenAnotherIsStillShown()
        {
            // The blank first line leaves toast 4 unanswered. The "a" then goes to toast 5, so the
            // callback must receive 5.
            var wrapper = Wrapper("\na\n");
            wrapper.ShowNotification("Waiting", "Unanswered", false, 4);
            wrapper.ShowNotification("Clicked", "Answered", false, 5);

            Assert.Equal(new[] { "activated 5" }, _calls);
        }
    }
}
