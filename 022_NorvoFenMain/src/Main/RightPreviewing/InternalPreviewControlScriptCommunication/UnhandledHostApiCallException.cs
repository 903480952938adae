/*
 * Carries the key of a host API call that could not be dispatched, and formats it into a resource
 * message for both ToString and Message.
 */
using System;

namespace NorvoFen.Main.Main.RightPreviewing.InternalPreviewControlScriptCommunication;

[Serializable]
class UnhandledHostApiCallException : Exception
{
    private readonly string _key;

    public UnhandledHostApiCallException(string key)
    {
        _key = key;
    }

    public override string ToString()
    {
        return string.Format(NorvoFen.Main.Properties.Resources.SR_UnhandledHostApiCall, _key);
    }

    public override string Message => ToString();
}
