/*
 * Base for handlers that act on the result values of a web notification: a handler reports through
 * CanHandle whether the values concern it, then DoHandle acts on them. Derived handlers can defer
 * work to the host's idle queue and can schedule a timed program exit when a result value asks for
 * one.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;
using Zeta.VoyagerLibrary.Core.Common;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.WebAccess.MiscCommunicationModels;

namespace NorvoFen.Main.WebNotifications.ResultHandlers;

internal abstract class ResultHandlerBase
{
    public abstract bool CanHandle(InfoValue[] resultValues);

    public abstract bool DoHandle(
        InfoValue[] infoValues,
        InfoValue[] resultValues);

    protected void Enqueue(
        string description,
        Action action)
    {
        MainHost.Instance.IdleQueueProcessor.Add(
            description,
            action);
    }

    protected void EnqueueAsync(
        string description,
        Func<Task> action)
    {
        MainHost.Instance.IdleQueueProcessor.AddAsync(
            description,
            action);
    }

    protected static void CheckEnqueueExit(IEnumerable<InfoValue> resultValues)
    {
        DateTime exitDate;
        // Example: a value of 10 puts the exit date about 10 seconds ahead, while zero or a
        // negative value schedules nothing.
        var exitProgramAfterSeconds = resultValues.GetValue("exitProgramAfterSeconds").ToInt32(CultureInfo.InvariantCulture);

		if (exitProgramAfterSeconds > 0)
		{
			exitDate = DateTime.Now.AddSeconds(exitProgramAfterSeconds);

			NorvoFen.RuntimeBase.ThreadPooling.ThreadPoolManager.Instance.QueueWorkItem(
				"Enqueing app exit notification.",
				parameters =>
				{
					$"Exiting after „{exitProgramAfterSeconds}“ seconds, because told by UINotification result.".LogInfo();

					// Polls every 2.5 seconds so that a shutdown already under way cancels the
					// exit. With 10 seconds requested, the loop wakes at 0, 2.5, 5, 7.5 and 10, so
					// the exit comes about 10 to 12.5 seconds after the exit date was set.
					while (DateTime.Now <= exitDate)
					{
						if (NorvoFen.RuntimeBase.ThreadPooling.ThreadPoolManager.Instance.WantShutDown)
						{
							return;
						}

						System.Threading.Thread.Sleep(2500);
					}

					// Checked again after the wait so that a shutdown which began during the last
					// sleep is not cut short by a forced exit.
					if (!NorvoFen.RuntimeBase.ThreadPooling.ThreadPoolManager.Instance.WantShutDown)
					{
						MainHost.Instance.ForcedApplicationExit = true;

                        System.Environment.Exit(-1244);
					}
				});
		}
	}
}
