namespace NorvoFen.BackendRuntime.WebApiAccessor.Models.ArticleGroups
{
    /// <summary>
    /// A key and value pair of additional information.
    /// </summary>
    public sealed class ArticleGroupInfoValueApiModel
    {
        public string Key { get; set; }

        public string Value { get; set; }
    }
}
