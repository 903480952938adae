/*
 * Routes preview-script calls whose names start with "timePlanning_" to the reminder operations
 * and returns JSON text. The key argument is parsed as a JSON object of parameters before the
 * function is chosen. Each handler creates a new implementation instance, reads its parameters
 * from that object, and returns an object for Newtonsoft to serialise. After a reminder is stored,
 * the time-planning setup routine runs for the current project.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Project;
using NorvoFen.Main.Project.TimePlanning;
using NorvoFen.RuntimeBase.Sys.Json;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.Main.Main.RightPreviewing.InternalPreviewControlScriptCommunication.TimePlanning;

internal sealed class TimePlanningScriptCommunicator
{
    private static WebProject Project => MainHost.Instance.Project;
    
    /// <summary>
    /// A false return means the call was not handled here, either because of the prefix or because
    /// the name is unknown. A true return means it was handled; result stays null when no project
    /// is loaded.
    /// </summary>
    public bool DispatchScriptCall(string function, string key, out string result)
    {
        if (!function.StartsWith("timePlanning_"))
        {
            result = null;
            return false;
        }

        if (!MainHost.Instance.Project.IsLoaded)
        {
            result = null;
            return true;
        }

        // Parsing happens before the switch, so even getAllReminders needs a valid JSON object in
        // key, and invalid text throws here.
        var json = JObject.Parse(key);
        switch (function)
        {
            case "timePlanning_getAllReminders":
                result = JsonConvert.SerializeObject(getAllReminders());
                return true;
            case "timePlanning_getAllRemindersForPage":
                // The script name says "AllRemindersForPage", and the lookup matches on the page
                // held in the secondary slot.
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
            
            // An unknown name with the right prefix is reported as unhandled, the same as a
            // foreign prefix.
            default:
                result = null;
                return false;
        }
    }

    private object getAllReminders()
    {
        var implementation = new TimePlanningScriptCommunicationImplementation();
        return implementation.GetAllReminders();
    }
    
    private object getAllRemindersForPage(JObject json)
    {
        var implementation = new TimePlanningScriptCommunicationImplementation();
        return implementation.GetTimeRemindersForPage(json.GetInt32("pageId"));
    }
    
    private object getReminderById(JObject json)
    {
        var id = json.GetInt32("id");
        var implementation = new TimePlanningScriptCommunicationImplementation();
        var result = implementation.GetReminderById(id);
        return result;
    }
    
    private object getReminderByArticleId(JObject json)
    {
        var articleId = json.GetInt32("articleId");
        var implementation = new TimePlanningScriptCommunicationImplementation();
        var result = implementation.GetReminderByArticleId(articleId);
        return result;
    }
    
    private object deleteReminderById(JObject json)
    {
        var id = json.GetInt32("id");
        var implementation = new TimePlanningScriptCommunicationImplementation();
        implementation.DeleteReminderById(id);
        // Success is reported once the delete call returns without an exception, whether or not a
        // reminder with that id existed.
        return new { updated = true };
    }

    private object storeReminder(JObject json)
    {
        // Missing JSON properties keep their defaults, which StoreReminder then fills in where it
        // can.
        var model = json.ToObject<TimePlanningReminderApiModel>();
        var implementation = new TimePlanningScriptCommunicationImplementation();
        var savedModel = implementation.StoreReminder(model);
        
        // This runs only after the reminder has been stored.
        TimePlanningController.EnsureCorrectlySetUp(Project, null);

        return new { updated = true, reminder = savedModel };
    }
}
