namespace NorvoFen.BackendRuntime.WebApiAccessor.Models.Misc
{
    /// <summary>
    /// The notice that freeware websites show: a template and the texts and targets of its link.
    /// </summary>
    public sealed class MiscFreewareVersionNotifyResponseApiModel
    {
        public string AnchorTemplate { get; set; }

        public MiscAnchorTextApiModel[] AnchorTexts { get; set; }

        public MiscLinkDestinationApiModel[] LinkDestinations { get; set; }
    }
}
