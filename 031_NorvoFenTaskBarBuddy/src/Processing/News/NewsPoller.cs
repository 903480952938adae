/*
 * Polls the server for a news item on a background thread and shows it as a desktop notification,
 * at most once per server-supplied interval. CheckPollNews is the entry point. It fetches and
 * caches the interval through checkGetPollIntervalFromServerAsync, then queues doPoll on the
 * thread pool while the static _started flag turns away overlapping runs. doPoll fetches the news
 * synchronously and marshals the notification building onto the UI thread, decoding an optional
 * teaser image with doLoadImage. Closing the notification by button, link or timer sends a
 * confirmation call back to the server.
 */
using Zeta.VoyagerLibrary.Core.Common;
using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeBase.App;
using NorvoFen.TaskBarBuddy.AppHost;
using NorvoFen.TaskBarBuddy.DesktopNotifications;
using NorvoFen.TaskBarBuddy.WebAccess;
using NorvoFen.TaskBarBuddy.WebAccess.Models;

namespace NorvoFen.TaskBarBuddy.Processing.News;

internal static class NewsPoller
{
    /// <summary>
    /// Initialized when the class is first used, so the first poll waits one full interval; with
    /// 900 seconds and first use at time T, polling starts no earlier than T + 15 minutes.
    /// </summary>
    private static DateTime _lastPollFinished = DateTime.Now;
    /// <summary>
    /// Set before queuing and cleared in the worker's finally block; while it is true,
    /// CheckPollNews returns at once. It is a plain static bool with no locking.
    /// </summary>
    private static bool _started = false;
    /// <summary>
    /// Null until the server interval is fetched or a non-cancellation error caches the default;
    /// once set it is never fetched again.
    /// </summary>
    private static int? _pollIntervalSeconds = null;
    private const int DefaultPollIntervalSeconds = 900;
    private static readonly ImageConverter _imageConverter = new();

    public static async Task CheckPollNews()
    {
        LogAndTraceHelper.LogInfo("Entering 'NewsPoller.CheckPollNews()'.");

        if (_started)
        {
            LogAndTraceHelper.LogInfo("Already started. Leaving news polling.");
            return;
        }

        if (TaskBarBuddyHost.Current.IsExiting)
        {
            LogAndTraceHelper.LogInfo("Currently exiting TBB. Leaving news polling.");
            return;
        }

        await checkGetPollIntervalFromServerAsync();

        if (_pollIntervalSeconds == null)
        {
            LogAndTraceHelper.LogInfo("No time news poll interval. Leaving.");
            return;
        }

        // Example: with an interval of 900 and the last poll finished at T, a call at T + 600 s
        // leaves here, while a call at T + 900 s or later goes on.
        if (_lastPollFinished.AddSeconds(_pollIntervalSeconds.Value) > DateTime.Now)
        {
            LogAndTraceHelper.LogInfo($"Last news polling at „{_lastPollFinished:g}“ too young for poll interval of {_pollIntervalSeconds} seconds. Leaving.");
            return;
        }

        // Set before queuing, so a call arriving while the work item is waiting or running is
        // turned away.
        _started = true;

        LogAndTraceHelper.LogInfo("Enqueuing news polling.");

        // The worker catches every exception: pause and cancellation go to CheckTerminate, and
        // anything else is logged and reported. The finally block stamps the finish time and
        // reopens the gate even on failure, so a failed poll also waits a full interval before the
        // next try.
        ThreadPool.QueueUserWorkItem
        (
            delegate (object? _)
            {
                try
                {
                    doPoll();
                    return;
                }
                catch (TbbWantPauseException)
                {
                    TaskBarBuddyHost.Current.CheckTerminate();
                    return;
                }
                catch (OperationCanceledException)
                {
                    TaskBarBuddyHost.Current.CheckTerminate();
                    return;
                }
                catch (Exception ex)
                {
                    LogAndTraceHelper.LogError(ex);
                    TaskBarBuddyHost.Current.NotifyAboutException(ex);
                    return;
                }
                finally
                {
                    _lastPollFinished = DateTime.Now;
                    _started = false;
                }
            }
        );
    }

    /// <summary>
    /// Asks the server once. On pause or cancellation the field stays null, so CheckPollNews leaves
    /// and the next call asks again. On any other error the default is cached and the server is not
    /// asked again.
    /// </summary>
    private static async Task checkGetPollIntervalFromServerAsync()
    {
        if (_pollIntervalSeconds != null)
        {
            return;
        }

        try
        {
            var rest = new NorvoFenBuddyCommunicationRestAccess();
            var result = await rest.CallFunctionAsync
            (
                new()
                {
                    Data = [new() { Name = "Function", Value = "GetPollInterval" }],
                    EnvironmentInfo = SafeEnviornmentHelper.GetSafeApplicationEnvironmentInformation()
                }
            );

            // A missing or unparsable value falls back to 900 through the ToInt32 default, and
            // zero or negative values are replaced too, so the cached interval is always positive.
            var i = result.Data.GetValue("PollIntervalSeconds").ToInt32(DefaultPollIntervalSeconds);

            if (i <= 0)
            {
                i = DefaultPollIntervalSeconds;
            }

            _pollIntervalSeconds = i;
        }
        catch (TbbWantPauseException)
        {
            TaskBarBuddyHost.Current.CheckTerminate();
        }
        catch (OperationCanceledException)
        {
            TaskBarBuddyHost.Current.CheckTerminate();
        }
        catch (Exception ex)
        {
            LogAndTraceHelper.LogError(ex);

            _pollIntervalSeconds = DefaultPollIntervalSeconds;

            TaskBarBuddyHost.Current.NotifyAboutException(ex);
        }
    }

    /// <summary>
    /// Runs on a pool thread, and the server call is synchronous, so it blocks that thread until
    /// the reply arrives.
    /// </summary>
    private static void doPoll()
    {
        LogAndTraceHelper.LogInfo("Starting news polling from server.");

        var restAccess = new NorvoFenBuddyCommunicationRestAccess();

        var result = restAccess.CallFunction
        (
            new()
            {
                Data = [new() { Name = "Function", Value = "GetNews" }],
                EnvironmentInfo = SafeEnviornmentHelper.GetSafeApplicationEnvironmentInformation()
            }
        );

        // Checked after the blocking call because the application may have started exiting while
        // it waited.
        if (TaskBarBuddyHost.Current.IsExiting)
        {
            return;
        }

        if (result.Data.GetValue("Anything").ToBoolean())
        {
            // BeginInvoke queues the UI work on the active form's thread and returns without
            // waiting. The worker's finally block can therefore reset _started before the
            // notification appears, which is also why exiting is checked again inside.
            TaskBarBuddyHost.GetIntelligentActiveForm().BeginInvoke((MethodInvoker)delegate
            {
                if (TaskBarBuddyHost.Current.IsExiting)
                {
                    return;
                }

                var notification = new DesktopNotificationInformation
                {
                    ShowCloseButton = true,
                    ShowNorvoFenLogoImage = true,
                    UniqueID = result.Data.GetValue("UniqueID"),
                    Title = result.Data.GetValue("Title"),
                    Text = result.Data.GetValue("Text"),
                    Footer = result.Data.GetValue("Footer"),
                    Url = result.Data.GetValue("Url"),
                    Timer = result.Data.GetValue("Timer").ToInt32(),

                    CloseAction = delegate (DesktopNotificationInformation _, DesktopNotificationCloseReason closeReason)
                    {
                        // Only these three close reasons send a confirmation; any other reason
                        // sends nothing. The call reuses the restAccess instance captured from
                        // doPoll and reads its ids from the same news result.
                        if (closeReason == DesktopNotificationCloseReason.UserClickedOnCloseButton
                            || closeReason == DesktopNotificationCloseReason.UserClickedOnLink
                            || closeReason == DesktopNotificationCloseReason.Timer)
                        {
                            restAccess.CallFunction
                            (
                                new()
                                {
                                    Data =
                                    [
                                        new()
                                        {
                                            Name = "Function",
                                            Value = "ConfirmNews"
                                        },
                                        new()
                                        {
                                            Name = "UniqueId",
                                            Value = result.Data.GetValue("UniqueId")
                                        },
                                        new()
                                        {
                                            Name = "ClientUniqueId",
                                            Value = result.Data.GetValue("ClientUniqueId")
                                        },
                                        new()
                                        {
                                            Name = "CloseReason",
                                            Value = closeReason.ToString()
                                        }
                                    ],
                                    EnvironmentInfo = SafeEnviornmentHelper.GetSafeApplicationEnvironmentInformation()
                                }
                            );
                        }
                    }
                };

                // An image is only looked for when a file name is present. The binary value is
                // tried first, and if it yields no image, the same key is read as base64 text.
                if (!string.IsNullOrEmpty(result.Data.GetValue("ImageFileName")))
                {
                    var imageContent = result.Data.GetValueBin("ImageFileData");

                    if (imageContent is { Length: > 0 })
                    {
                        notification.TeaserImage = doLoadImage(imageContent);
                    }

                    if (notification.TeaserImage == null)
                    {
                        var imageContent2 = result.Data.GetValue("ImageFileData");

                        // The IsBase64 check comes first because Convert.FromBase64String throws
                        // on malformed input.
                        if (!string.IsNullOrEmpty(imageContent2) && imageContent2.IsBase64())
                        {
                            var data = Convert.FromBase64String(imageContent2);

                            notification.TeaserImage = doLoadImage(data);
                        }
                    }
                }

                var notificationManager = new DesktopNotificationManager();

                if (!notificationManager.CheckShowNotification(notification))
                {
                    LogAndTraceHelper.LogInfo("News-Benachrichtigung wird nicht erneut angezeigt, weil sie zurzeit schon angezeigt wird.");
                }
            });
        }
    }

    /// <summary>
    /// Converts the bytes through the shared ImageConverter and casts the result to Bitmap. A
    /// resolution with a fractional part is rounded to the nearest whole number, so 95.98 DPI
    /// becomes (int)(96.48) = 96; whole values are left unchanged.
    /// </summary>
    private static Image? doLoadImage(byte[] data)
    {
        var image = (Bitmap?)_imageConverter.ConvertFrom(data);

        if (image != null)
        {
            if (Math.Abs(image.HorizontalResolution - (int)image.HorizontalResolution) > float.Epsilon
                || Math.Abs(image.VerticalResolution - (int)image.VerticalResolution) > float.Epsilon)
            {
                image.SetResolution((int)(image.HorizontalResolution + 0.5f), (int)(image.VerticalResolution + 0.5f));
            }
        }

        return image;
    }

    /// <summary>
    /// Cheap checks run before any decoding. A 6-character string fails the multiple-of-4 rule, and
    /// embedded whitespace is rejected. Only then is a full decode attempted, and any exception it
    /// throws yields false.
    /// </summary>
    public static bool IsBase64(this string base64String)
    {
        // Wenn base64String null oder Länge 0, dann false
        if (string.IsNullOrEmpty(base64String) || base64String.Length % 4 != 0
           || base64String.Contains(" ") || base64String.Contains("\t") || base64String.Contains("\r") || base64String.Contains("\n"))
            return false;

        try
        {
            Convert.FromBase64String(base64String);
            return true;
        }
        catch (Exception)
        {
        }
        return false;
    }
}
