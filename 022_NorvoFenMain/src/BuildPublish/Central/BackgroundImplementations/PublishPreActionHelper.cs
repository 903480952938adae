/*
 * Builds the action applied to a web project before publishing; the returned action has an empty
 * body.
 */
using System;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.Main.BuildPublish.Central.BackgroundImplementations;

internal static class PublishPreActionHelper
{
    public static Action<WebProject> GetPreAction()
    {
        var action = new Action<WebProject>(localWebProject =>
        {
        });

        return action;
    }
}
