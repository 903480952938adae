using NorvoFen.Main.WebAccess.MiscCommunicationModels;

namespace NorvoFen.Main.WebNotifications;

/// <summary>
/// Receives the values the backend answered to a web notification call.
/// </summary>
internal delegate void AsyncWebServiceResultDelegate(InfoValue[] resultValues);
