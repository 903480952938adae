/*
 * Reads the extended JSON of a WebArticleStyle into a settings model. The "fields" node becomes a
 * list of local field definitions, and the "settings" node fills a string dictionary whose entries
 * back the model's name and height properties. An extension method flattens the local fields and
 * their nested children into one list.
 */
using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.GenericListArticleEditor.BusinessLogic
{
    internal static class ConfigurationSettingsController
    {
        public static ConfigurationSettingsModel Read(WebArticleStyle articleStyle)
        {
            // Without a style or its extended JSON the result is null, not an empty model;
            // GetLocalDeepFlatFields accepts such a null model.
            if (articleStyle?.ExtendedJson is null) {
                return null;
            }
            var result = new ConfigurationSettingsModel();
            JToken fields = articleStyle.ExtendedJson["fields"];
            if (fields is not null) {
                result.LocalFields = FieldDefinitionLoader.LoadFields(fields, articleStyle).ToList();
            }
            // DynamicSettings is created even when "settings" is absent, so the property getters
            // read from an empty dictionary rather than a null one. LocalFields, by contrast,
            // stays null when "fields" is absent.
            result.DynamicSettings = new();
            JToken settings = articleStyle.ExtendedJson["settings"];
            if (settings is not null)
            {
                StyleSettingsLoader.Load(settings, result.DynamicSettings);
            }
            return result;
        }
    }

    internal sealed class ConfigurationSettingsModel
    {
        public string HeaderElementContentFieldName {
            get
            {
                return DynamicSettings?["headerElementContentFieldName"];
            }
        }

        public int GlobalFieldsAreaHeight {
            get => Zeta.VoyagerLibrary.Core.Common.ConvertHelper.ToInt32(DynamicSettings?["globalFieldsAreaHeight"]);
        }

        public int LocalFieldsAreaHeight {
            get => Zeta.VoyagerLibrary.Core.Common.ConvertHelper.ToInt32(DynamicSettings?["localFieldsAreaHeight"], 200);
        }

        public List<WebStyleFieldDefinitionBase> LocalFields { get; set; }
        public StringStringDictionary DynamicSettings { get; set; }
    }

    internal static class ConfigurationSettingsModelExtensions
    {
        /// <summary>
        /// Walks the fields depth first, adding each field before its children: fields A with
        /// children B and C, followed by D, give A, B, C, D. A null model or no local fields gives
        /// null instead of an empty list.
        /// </summary>
        public static List<WebStyleFieldDefinitionBase> GetLocalDeepFlatFields (this ConfigurationSettingsModel model) {
            var result = new List<WebStyleFieldDefinitionBase>();
            doAddLocalFields(result, model?.LocalFields ?? Enumerable.Empty<WebStyleFieldDefinitionBase>());
            if (!result.Any()) {
                return null;
            }
            return result;
        }

        private static void doAddLocalFields(List<WebStyleFieldDefinitionBase> result,
            IEnumerable<WebStyleFieldDefinitionBase> fields)
        {
            foreach (WebStyleFieldDefinitionBase field in fields) {
                result.Add(field);
                var children = field.GetChildren();
                if (children.Any()) {
                    doAddLocalFields(result, children);
                }
            }
        }
    }
}
