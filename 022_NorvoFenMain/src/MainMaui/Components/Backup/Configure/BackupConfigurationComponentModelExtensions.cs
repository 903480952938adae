using Newtonsoft.Json;

namespace NorvoFen.Main.MainMaui.Components.Backup.Configure;

public static class BackupConfigurationComponentModelExtensions
{
	/// <summary>
	/// Validiert dieses Model auf Korrektheit.
	/// </summary>
	/// <param name="model"></param>
	public static void Validate(this BackupConfigurationComponentModel model)
	{
		// Hier KEINE Implementierung erforderlich, weil in CheckIsValid()
		// auf allen Eingabefeldern die Prüfung erfolgt.
	}

	/// <summary>
	/// Compares through JSON text, so property order and every serialized value count; two null
	/// models are equal.
	/// </summary>
	public static bool DoesEqualTo(this BackupConfigurationComponentModel model1,
		BackupConfigurationComponentModel model2)
	{
		var json1 = JsonConvert.SerializeObject(model1);
		var json2 = JsonConvert.SerializeObject(model2);
		var ret = json1 == json2;
		return ret;
	}

	/// <summary>
	/// Deep copy by JSON round trip; only what Newtonsoft can serialize and deserialize survives,
	/// including the getter-only cloud list filled through its getter.
	/// </summary>
	public static BackupConfigurationComponentModel Clone(this BackupConfigurationComponentModel model)
	{
		var json = JsonConvert.SerializeObject(model);
		var ret = JsonConvert.DeserializeObject<BackupConfigurationComponentModel>(json);
		return ret;
	}
}
