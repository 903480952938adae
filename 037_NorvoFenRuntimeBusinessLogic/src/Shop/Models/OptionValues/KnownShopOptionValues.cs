namespace NorvoFen.RuntimeBusinessLogic.Shop.Models.OptionValues;

/// <summary>The options the shop on the website reads, with their defaults.</summary>
internal static class KnownShopOptionValues
{
    private static readonly ShopOptionValueCategory View = new(@"view", @"Ansicht");
    private static readonly ShopOptionValueCategory EMail = new(@"email", @"E-Mail");
    private static readonly ShopOptionValueCategory Internal = new(@"internal", @"Intern");

    public static readonly IReadOnlyList<ShopOptionValueInfo> All = new[]
    {
        new ShopOptionValueInfo { Key = @"articles-per-page", Category = View, Kind = ShopOptionValueKind.Integer, Description = @"Artikel pro Seite", DefaultValue = @"12", MinIntValue = 1, MaxIntValue = 100 },
        new ShopOptionValueInfo { Key = @"article-list-sort-order", Category = View, Kind = ShopOptionValueKind.SelectList, Description = @"Sortierung der Artikelliste", DefaultValue = @"position",
            DropDownValues = new[] { new ShopOptionValueDropDownValue(@"position", @"Reihenfolge im Shop"), new ShopOptionValueDropDownValue(@"name", @"Name"), new ShopOptionValueDropDownValue(@"price", @"Preis") } },
        new ShopOptionValueInfo { Key = @"show-article-numbers", Category = View, Kind = ShopOptionValueKind.Boolean, Description = @"Artikelnummern anzeigen", DefaultValue = bool.TrueString },
        new ShopOptionValueInfo { Key = @"show-stock", Category = View, Kind = ShopOptionValueKind.Boolean, Description = @"Lagerbestand anzeigen", DefaultValue = bool.FalseString },
        new ShopOptionValueInfo { Key = @"article-placeholder-image", Category = View, Kind = ShopOptionValueKind.ImageAssetSingleValue, Description = @"Bild für Artikel ohne Bild" },
        new ShopOptionValueInfo { Key = @"basket-notice", Category = View, Kind = ShopOptionValueKind.MultiLineHtmlSource, Description = @"Hinweis im Warenkorb", CanContainNorvoFenScripting = true },
        new ShopOptionValueInfo { Key = @"email-sender-name", Category = EMail, Kind = ShopOptionValueKind.SingleLineText, Description = @"Absendername der Shop-E-Mails", Placeholder = @"Mein Shop" },
        new ShopOptionValueInfo { Key = @"email-sender-address", Category = EMail, Kind = ShopOptionValueKind.SingleLineText, Description = @"Absenderadresse der Shop-E-Mails", Placeholder = @"shop@example.com",
            Validation = new ShopOptionValueValidation { Required = true } },
        new ShopOptionValueInfo { Key = @"email-use-smtp", Category = EMail, Kind = ShopOptionValueKind.Boolean, Description = @"E-Mails über einen SMTP-Server senden", DefaultValue = bool.FalseString },
        new ShopOptionValueInfo { Key = @"email-smtp-server", Category = EMail, Kind = ShopOptionValueKind.SingleLineText, Description = @"SMTP-Server", Placeholder = @"smtp.example.com",
            Validation = new ShopOptionValueValidation { RequiredIfField = new ShopOptionValueDropDownValue(@"email-use-smtp", bool.TrueString) } },
        new ShopOptionValueInfo { Key = @"email-smtp-port", Category = EMail, Kind = ShopOptionValueKind.Integer, Description = @"SMTP-Port", DefaultValue = @"587", MinIntValue = 1, MaxIntValue = 65535 },
        new ShopOptionValueInfo { Key = @"email-smtp-user", Category = EMail, Kind = ShopOptionValueKind.SingleLineText, Description = @"SMTP-Benutzername" },
        new ShopOptionValueInfo { Key = @"email-smtp-password", Category = EMail, Kind = ShopOptionValueKind.Password, Description = @"SMTP-Kennwort" },
        new ShopOptionValueInfo { Key = @"email-order-confirmation-footer", Category = EMail, Kind = ShopOptionValueKind.MultiLine, Description = @"Fußzeile der Bestellbestätigung", CanContainNorvoFenScripting = true },
        new ShopOptionValueInfo { Key = @"database-schema-version", Category = Internal, Kind = ShopOptionValueKind.Integer, Description = @"Version der Shop-Datenbank auf dem Server", DefaultValue = @"1",
            VisibleInAutomaticPropertyGrid = false, Writeable = false, ReadOnly = true },
    };
}
