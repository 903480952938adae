/*
 * Routes script calls whose method name starts with "timePlanning_" to the reminder implementation
 * and returns each answer serialized as a JSON string. The return value tells the caller whether
 * this class claimed the call. The constructor keeps neither the owner form nor the browser.
 */
namespace NorvoFen.Main.Preview.UI.InlineEditing.TimePlanning;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RuntimeBase.Sys;
using RuntimeBase.Sys.Json;
using RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.Main.Project.TimePlanning;

internal sealed class InternalPreviewTimePlanningScriptCommunicator
{
  public InternalPreviewTimePlanningScriptCommunicator(NorvoFen.Main.Shell.MainWindow.MainShellForm owner, Microsoft.Web.WebView2.WinForms.WebView2 browser) { }

  private static WebProject Project => AppHost.MainHost.Instance.Project;

  /// <summary>
  /// The method must not be null, because StartsWith is called on it. Names without the prefix
  /// return false, so other handlers can take the call.
  /// </summary>
  public bool DispatchScriptCall(string method, object data, out string result)
  {
    if (!method.StartsWith("timePlanning_"))
    {
      result = null;
      return false;
    }

    var project = AppHost.MainHost.Instance.Project;
    // When no project is loaded the call is still claimed (true) but produces a null result, so no
    // other handler tries it.
    if (!project.IsLoaded)
    {
      result = null;
      return true;
    }

    // The payload is converted to a JObject once, before the switch. Each case then reads its own
    // keys from it.
    var json = NorvoFenJsonHelper.GetJObject(data);
    switch (method)
    {
      case "timePlanning_getAllReminders":
        result = JsonConvert.SerializeObject(getAllReminders());
        return true;

      case "timePlanning_getAllRemindersForPage":
        result = JsonConvert.SerializeObject(getAllRemindersForPage(json));
        return true;

      case "timePlanning_getReminderById":
        result = JsonConvert.SerializeObject(getReminderById(json));
        return true;

      case "timePlanning_getReminderByArticleId":
        result = JsonConvert.SerializeObject(getReminderByArticleId(json));
        return true;

      case "timePlanning_deleteReminderById":
        result = JsonConvert.SerializeObject(deleteReminderById(json));
        return true;

      case "timePlanning_storeReminder":
        result = JsonConvert.SerializeObject(storeReminder(json));
        return true;

      // A prefixed but unknown name is reported as not handled, the same as a name without the
      // prefix.
      default:
        result = null;
        return false;
    }
  }

  private object getAllReminders()
  {
    return new InternalPreviewTimePlanningScriptCommunicationImplementation().GetAllReminders();
  }

  private object getAllRemindersForPage(JObject json)
  {
    return new InternalPreviewTimePlanningScriptCommunicationImplementation().GetTimeRemindersForPage(json.GetInt32("pageId"));
  }

  private object getReminderById(JObject json)
  {
    return new InternalPreviewTimePlanningScriptCommunicationImplementation().GetReminderById(json.GetInt32("id"));
  }

  private object getReminderByArticleId(JObject json)
  {
    return new InternalPreviewTimePlanningScriptCommunicationImplementation().GetReminderByArticleId(json.GetInt32("articleId"));
  }

  /// <summary>
  /// Success is reported without checking whether a reminder with that id existed.
  /// </summary>
  private object deleteReminderById(JObject json)
  {
    new InternalPreviewTimePlanningScriptCommunicationImplementation().DeleteReminderById(json.GetInt32("id"));
    return new { success = true };
  }

  /// <summary>
  /// The JSON is bound directly to the API model, and StoreReminder fills any missing fields. The
  /// project's time-planning setup is checked after every store. The stored and altered model is
  /// then returned with a success flag.
  /// </summary>
  private object storeReminder(JObject json)
  {
    var model = json.ToObject<InternalPreviewTimePlanningReminderApiModel>();
    var alteredModel = new InternalPreviewTimePlanningScriptCommunicationImplementation().StoreReminder(model);
    TimePlanningController.EnsureCorrectlySetUp(Project, null);
    return new { success = true, data = alteredModel };
  }
}
