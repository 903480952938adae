/*
 * Extension helpers for the backup settings model that use Newtonsoft.Json. DoesEqualTo serializes
 * both models and compares the JSON strings. Clone makes a copy through a serialize and
 * deserialize round trip. Both therefore see only the state that Json.NET serializes, including
 * the nested CloudLocation objects.
 */
using Newtonsoft.Json;

namespace NorvoFen.Main.Backup.Configure
{
    public static class BackupConfigurationComponentModelExtensions
    {
        public static void Validate(this BackupConfigurationComponentModel model)
        {
        }

        public static bool DoesEqualTo(this BackupConfigurationComponentModel model1, BackupConfigurationComponentModel model2)
        {
            var json1 = JsonConvert.SerializeObject(model1);
            var json2 = JsonConvert.SerializeObject(model2);

            // Ordinal string comparison, so two models are equal only if every serialized value
            // matches exactly, including list order.
            return json1 == json2;
        }

        public static BackupConfigurationComponentModel Clone(this BackupConfigurationComponentModel model)
        {
            var r = JsonConvert.DeserializeObject<BackupConfigurationComponentModel>(JsonConvert.SerializeObject(model))!;

            return r;
        }
    }
}
