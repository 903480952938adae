/*
 * Maps and checks shop payment method models, and reads or appends data in the published shop
 * backend for orders and accounts. The payment-method helpers turn models into info records, find
 * a method by id, work out the next sort position, turn type strings (including German aliases)
 * into enum values, and check field ranges. Each remote method first checks its arguments, then
 * works inside the OpenProject callback: it checks the shop, parses the fetch source, checks the
 * custom base URL, builds a web API caller, and times one backend call between two UTC timestamps.
 * Each result bundles discovery metadata, project and shop info, query timing and the parsed JSON.
 * The event-adding method does nothing unless an explicit confirmation flag is true.
 */
using System.Text.Json;
using NorvoFen.AutomationServer.Mcp;
using NorvoFen.RuntimeBusinessLogic;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Helper;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper;
using NorvoFen.RuntimeBusinessLogic.Shop.RemoteWebApi;
using NorvoFen.RuntimeBusinessLogic.Shop.RemoteWebApiModels;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using ZetaShortPaths;

namespace NorvoFen.AutomationServer.ProjectRead;

public sealed partial class ProjectReadService
{
    /// <summary>
    /// Flattens a payment method model into an info record. A missing Id becomes 0, and enums are
    /// sent as their names. The legal entity name is null when LegalEntity is not loaded. For the
    /// PayPal password, the PayPal signature and the Stripe secret key, the record gets only a flag
    /// saying whether the value is non-blank. The PayPal user name and the Stripe public key are
    /// passed through as they are.
    /// </summary>
    private static ShopPaymentMethodInfo ToShopPaymentMethodInfo(ShopPaymentMethodModel paymentMethod)
    {
        return new ShopPaymentMethodInfo(
            paymentMethod.Id.GetValueOrDefault(),
            paymentMethod.LegalEntityId,
            paymentMethod.LegalEntity?.Name,
            paymentMethod.Name,
            paymentMethod.Type.ToString(),
            paymentMethod.IsActive,
            paymentMethod.OrderPosition,
            paymentMethod.VatFactorToUse,
            paymentMethod.Amount,
            paymentMethod.AmountMode.ToString(),
            paymentMethod.AdditionalDetails,
            paymentMethod.PaymentInstructions,
            paymentMethod.PayPalApiUserName,
            !string.IsNullOrWhiteSpace(paymentMethod.PayPalApiPassword),
            !string.IsNullOrWhiteSpace(paymentMethod.PayPalSignature),
            paymentMethod.StripePublicApiKey,
            !string.IsNullOrWhiteSpace(paymentMethod.StripeApiKey),
            paymentMethod.InvoiceIban,
            paymentMethod.InvoiceBic,
            paymentMethod.InvoiceBankName,
            paymentMethod.InvoiceDueDays);
    }

    /// <summary>
    /// Rejects non-positive ids before loading anything; parameterName makes the error name the
    /// caller's own argument. It then scans the full list from GetAllForAutomation and takes the
    /// first match. A model with a null Id compares as 0, so it can never match a valid id. An id
    /// that is not found raises InvalidOperationException instead of returning null.
    /// </summary>
    private static ShopPaymentMethodModel GetShopPaymentMethod(ShopPaymentMethodController paymentMethodController, int paymentMethodId, string parameterName)
    {
        if (paymentMethodId <= 0)
            throw new ArgumentOutOfRangeException(parameterName, paymentMethodId, "Eine gültige Shop-Zahlungsart-ID muss größer als 0 sein.");

        return paymentMethodController.GetAllForAutomation()
            .FirstOrDefault(method => method.Id.GetValueOrDefault() == paymentMethodId)
            ?? throw new InvalidOperationException($"Die Shop-Zahlungsart mit ID {paymentMethodId} wurde nicht gefunden.");
    }

    /// <summary>
    /// Returns the highest OrderPosition among this legal entity's methods plus one, or 1 when it
    /// has none. Methods of other legal entities are ignored. Gaps are not filled: for example,
    /// positions 1, 4 and 2 give 5.
    /// </summary>
    private static int GetNextShopPaymentMethodOrderPosition(ShopPaymentMethodController paymentMethodController, int legalEntityId)
    {
        var existingMethods = paymentMethodController.GetAllForAutomation()
            .Where(method => method.LegalEntityId == legalEntityId)
            .ToArray();

        return existingMethods.Length == 0
            ? 1
            : existingMethods.Max(method => method.OrderPosition) + 1;
    }

    /// <summary>
    /// Alias checks run first and are case-insensitive through EqualsNoCase, so English and German
    /// words both map to one enum member. Only when no alias matches does Enum.TryParse try the
    /// member names, ignoring case; it also accepts numeric strings.
    /// </summary>
    private static ShopPaymentMethod ParseShopPaymentMethod(string value, string parameterName)
    {
        var normalizedValue = NormalizeRequired(value, parameterName);

        if (normalizedValue.EqualsNoCase("paypal"))
            return ShopPaymentMethod.PayPal;
        // "kreditkarte" and the Stripe spellings all map to CreditCardStripe; no alias leads to
        // any other card type.
        if (normalizedValue.EqualsNoCase("stripe") || normalizedValue.EqualsNoCase("creditcardstripe") || normalizedValue.EqualsNoCase("credit-card-stripe") || normalizedValue.EqualsNoCase("kreditkarte"))
            return ShopPaymentMethod.CreditCardStripe;
        // "banktransfer" maps to Prepayment, not to Invoice.
        if (normalizedValue.EqualsNoCase("vorkasse") || normalizedValue.EqualsNoCase("prepayment") || normalizedValue.EqualsNoCase("banktransfer"))
            return ShopPaymentMethod.Prepayment;
        if (normalizedValue.EqualsNoCase("invoice") || normalizedValue.EqualsNoCase("rechnung"))
            return ShopPaymentMethod.Invoice;
        if (normalizedValue.EqualsNoCase("nachnahme") || normalizedValue.EqualsNoCase("cashondelivery") || normalizedValue.EqualsNoCase("cash-on-delivery"))
            return ShopPaymentMethod.CashOnDelivery;
        if (normalizedValue.EqualsNoCase("manual") || normalizedValue.EqualsNoCase("manuell") || normalizedValue.EqualsNoCase("manualpayment"))
            return ShopPaymentMethod.Manual;

        if (Enum.TryParse<ShopPaymentMethod>(normalizedValue, ignoreCase: true, out var parsedValue))
            return parsedValue;

        throw new ArgumentException("type muss eine gültige Shop-Zahlungsart sein, z. B. PayPal, CreditCardStripe, Vorkasse, Invoice, Nachnahme oder Manual.", parameterName);
    }

    /// <summary>
    /// Runs the checks in order and throws at the first failure, so only one message is returned at
    /// a time. The messages are German user-facing texts in InvalidOperationException. The save
    /// path should call this after it has filled LegalEntity, because the VAT index check needs
    /// that data.
    /// </summary>
    private static void ValidateShopPaymentMethod(ShopPaymentMethodModel paymentMethod)
    {
        if (string.IsNullOrWhiteSpace(paymentMethod.Name))
            throw new InvalidOperationException("Bitte geben Sie einen Zahlungsart-Namen ein.");

        if (paymentMethod.LegalEntityId <= 0)
            throw new InvalidOperationException("Bitte geben Sie einen gültigen Shop-Mandanten an.");

        if (paymentMethod.OrderPosition < 0)
            throw new InvalidOperationException("Die Zahlungsart-Reihenfolge darf nicht negativ sein.");

        // VatFactorToUse is an index into the legal entity's VAT factors, not a rate.
        if (paymentMethod.VatFactorToUse < 0)
            throw new InvalidOperationException("Der MwSt.-Satz-Index darf nicht negativ sein.");

        // When LegalEntity is not loaded or has no factors, the upper-bound check is skipped and
        // only non-negativity is enforced. With three factors, indices 0 to 2 pass and 3 is
        // rejected.
        var vatFactors = paymentMethod.LegalEntity?.GetVatFactors() ?? Array.Empty<decimal>();
        if (vatFactors.Length > 0 && paymentMethod.VatFactorToUse >= vatFactors.Length)
            throw new InvalidOperationException("Der MwSt.-Satz-Index ist für den Shop-Mandanten nicht vorhanden.");

        if (paymentMethod.Amount < 0)
            throw new InvalidOperationException("Der Zahlungsart-Aufschlag darf nicht negativ sein.");

        // Only percentage surcharges are capped, and exactly 100 is still allowed. Fixed amounts
        // have no upper bound beyond being non-negative.
        if (paymentMethod.AmountMode == ShopAmountMode.Percentage && paymentMethod.Amount > 100m)
            throw new InvalidOperationException("Der prozentuale Zahlungsart-Aufschlag darf nicht größer als 100 % sein.");

        // Zero due days passes.
        if (paymentMethod.InvoiceDueDays < 0)
            throw new InvalidOperationException("Die Zahlungsfrist darf nicht negativ sein.");
    }

    /// <summary>
    /// Lists orders from the published shop backend.
    /// </summary>
    public ShopRemoteOrdersListResult ListRemoteShopOrders(
        string projectPath,
        int maxResults = DefaultRemoteShopMaxResults,
        string fetchSource = "live",
        string? customBaseUrl = null,
        string? packagingFolderPath = null)
    {
        // The row limit is normalized before the project is opened, and the same value both
        // truncates the rows and is reported back in the query info.
        var normalizedMaxResults = NormalizeRemoteShopMaxResults(maxResults);

        // All backend work happens inside the OpenProject callback, which supplies the project and
        // its resolved path. ReadOnlyMode.Open is passed to it.
        return OpenProject(projectPath, ReadOnlyMode.Open, packagingFolderPath, (project, resolvedProjectPath) =>
        {
            var shop = EnsureReadableShop(project);
            // The source is parsed before the base URL check, because whether customBaseUrl is
            // needed depends on the parsed source.
            var source = ParseShopBackendFetchSource(fetchSource, nameof(fetchSource));
            EnsureCustomRemoteShopBaseUrl(source, customBaseUrl);

            // The two timestamps bracket only the backend call, not caller creation or JSON
            // parsing. Both go into the query info.
            var requestedAtUtc = DateTime.UtcNow;
            var caller = CreateShopBackendWebApiCaller(project, shop, source, customBaseUrl);
            // The label "get-orders" names this operation for CallRemoteShopBackend.
            var response = CallRemoteShopBackend(() => caller.GetOrders(), "get-orders");
            var completedAtUtc = DateTime.UtcNow;
            // All rows are parsed first, and only then cut to the limit. Both counts are reported,
            // so callers can see the cut: 250 backend rows with a limit of 100 report 250 found
            // and 100 returned.
            var orders = ParseJsonArrayElements(response.OrdersJson);
            var returnedOrders = orders.Take(normalizedMaxResults).ToArray();

            // The orders list keeps the JSON elements as parsed, without turning them into typed
            // records.
            return new ShopRemoteOrdersListResult(
                Metadata: AutomationServerDiscovery.CreateMetadata(
                    "zp_shop_remote_orders_list",
                    "Remote shop orders were read directly from the published shop backend as structured JSON rows.",
                    new[]
                    {
                        "Use the returned order IDs with zp_shop_remote_order_get for full order details.",
                        "Use zp_shop_remote_data_export_create when an XLSX file is more appropriate than JSON rows."
                    },
                    new[] { "zp_shop_remote_order_get", "zp_shop_remote_accounts_list", "zp_shop_remote_data_export_create", "zp_shop_remote_backend_session_create", "zp_shop_summary_get", "zp_usage_guide" },
                    new[]
                    {
                        "This tool contacts the configured online shop backend unless fetchSource=custom is supplied.",
                        "The result can contain personal customer, address, payment, and order data; handle it as personenbezogene Daten.",
                        "Rows are truncated to maxResults; raise maxResults deliberately when more rows are needed.",
                        "It reads remote backend data only and does not import it into the local project."
                    },
                    true),
                Project: BuildProjectInfo(project, resolvedProjectPath),
                Shop: ToShopStateInfo(project),
                Query: CreateRemoteShopQueryInfo(source, customBaseUrl, normalizedMaxResults, orders.Count, returnedOrders.Length, requestedAtUtc, completedAtUtc),
                Orders: returnedOrders);
        });
    }

    /// <summary>
    /// Returns one order from the published shop backend, including positions and events.
    /// </summary>
    public ShopRemoteOrderResult GetRemoteShopOrder(
        string projectPath,
        int orderId,
        string fetchSource = "live",
        string? customBaseUrl = null,
        string? packagingFolderPath = null)
    {
        // The id is checked before the project is opened, so a bad id fails without touching the
        // project or the network.
        EnsurePositiveRemoteShopId(orderId, nameof(orderId));

        return OpenProject(projectPath, ReadOnlyMode.Open, packagingFolderPath, (project, resolvedProjectPath) =>
        {
            var shop = EnsureReadableShop(project);
            var source = ParseShopBackendFetchSource(fetchSource, nameof(fetchSource));
            EnsureCustomRemoteShopBaseUrl(source, customBaseUrl);

            var requestedAtUtc = DateTime.UtcNow;
            var caller = CreateShopBackendWebApiCaller(project, shop, source, customBaseUrl);
            // Unlike the list methods, this one passes orderId to the caller, so the backend does
            // the filtering.
            var response = CallRemoteShopBackend(() => caller.GetOrder(orderId), "get-order");
            var completedAtUtc = DateTime.UtcNow;

            // A single-record query has no limit or counts, so those three query fields are null.
            // The order, its positions and its events come from three separate JSON strings in the
            // response. Positions and events are parsed as arrays, and the order as one element.
            return new ShopRemoteOrderResult(
                Metadata: AutomationServerDiscovery.CreateMetadata(
                    "zp_shop_remote_order_get",
                    "One remote shop order was read directly from the published shop backend, including positions and backend events.",
                    new[]
                    {
                        "Inspect order, positions, and events before deciding whether a backend event or state change is appropriate.",
                        "Use zp_shop_remote_order_event_add or zp_shop_remote_order_state_update only when the requested backend change is intentional."
                    },
                    new[] { "zp_shop_remote_orders_list", "zp_shop_remote_order_event_add", "zp_shop_remote_order_state_update", "zp_shop_remote_data_export_create", "zp_usage_guide" },
                    new[]
                    {
                        "This tool contacts the configured online shop backend unless fetchSource=custom is supplied.",
                        "The result can contain personal customer, address, payment, and order data; handle it as personenbezogene Daten.",
                        "It reads remote backend data only and does not import it into the local project."
                    },
                    true),
                Project: BuildProjectInfo(project, resolvedProjectPath),
                Shop: ToShopStateInfo(project),
                Query: CreateRemoteShopQueryInfo(source, customBaseUrl, null, null, null, requestedAtUtc, completedAtUtc),
                Order: ParseJsonElement(response.OrderJson),
                Positions: ParseJsonArrayElements(response.PositionsJson),
                Events: ParseJsonArrayElements(response.EventsJson));
        });
    }

    /// <summary>
    /// Lists user accounts from the published shop backend.
    /// </summary>
    public ShopRemoteAccountsListResult ListRemoteShopAccounts(
        string projectPath,
        int maxResults = DefaultRemoteShopMaxResults,
        string fetchSource = "live",
        string? customBaseUrl = null,
        string? packagingFolderPath = null)
    {
        // The limit is normalized before the project is opened, as in ListRemoteShopOrders.
        var normalizedMaxResults = NormalizeRemoteShopMaxResults(maxResults);

        return OpenProject(projectPath, ReadOnlyMode.Open, packagingFolderPath, (project, resolvedProjectPath) =>
        {
            var shop = EnsureReadableShop(project);
            var source = ParseShopBackendFetchSource(fetchSource, nameof(fetchSource));
            EnsureCustomRemoteShopBaseUrl(source, customBaseUrl);

            var requestedAtUtc = DateTime.UtcNow;
            var caller = CreateShopBackendWebApiCaller(project, shop, source, customBaseUrl);
            var response = CallRemoteShopBackend(() => caller.GetAccounts(), "get-accounts");
            var completedAtUtc = DateTime.UtcNow;
            // All accounts are parsed before Take applies the limit, so accounts.Count is the
            // backend total and returnedAccounts.Length is what the caller gets.
            var accounts = ParseJsonArrayElements(response.AccountsJson);
            var returnedAccounts = accounts.Take(normalizedMaxResults).ToArray();

            // The metadata warns about personal data and truncation, and points to the
            // single-account and export tools.
            return new ShopRemoteAccountsListResult(
                Metadata: AutomationServerDiscovery.CreateMetadata(
                    "zp_shop_remote_accounts_list",
                    "Remote shop customer accounts were read directly from the published shop backend as structured JSON rows.",
                    new[]
                    {
                        "Use account IDs with zp_shop_remote_account_get for one full account row.",
                        "Use zp_shop_remote_orders_list when order context is needed."
                    },
                    new[] { "zp_shop_remote_account_get", "zp_shop_remote_orders_list", "zp_shop_remote_data_export_create", "zp_shop_remote_backend_session_create", "zp_shop_summary_get", "zp_usage_guide" },
                    new[]
                    {
                        "This tool contacts the configured online shop backend unless fetchSource=custom is supplied.",
                        "The result can contain personal customer data; handle it as personenbezogene Daten.",
                        "Rows are truncated to maxResults; raise maxResults deliberately when more rows are needed.",
                        "It reads remote backend data only and does not import it into the local project."
                    },
                    true),
                Project: BuildProjectInfo(project, resolvedProjectPath),
                Shop: ToShopStateInfo(project),
                Query: CreateRemoteShopQueryInfo(source, customBaseUrl, normalizedMaxResults, accounts.Count, returnedAccounts.Length, requestedAtUtc, completedAtUtc),
                Accounts: returnedAccounts);
        });
    }

    /// <summary>
    /// Returns one account from the published shop backend.
    /// </summary>
    public ShopRemoteAccountResult GetRemoteShopAccount(
        string projectPath,
        int accountId,
        string fetchSource = "live",
        string? customBaseUrl = null,
        string? packagingFolderPath = null)
    {
        // The id is checked before the project is opened, as in GetRemoteShopOrder.
        EnsurePositiveRemoteShopId(accountId, nameof(accountId));

        return OpenProject(projectPath, ReadOnlyMode.Open, packagingFolderPath, (project, resolvedProjectPath) =>
        {
            var shop = EnsureReadableShop(project);
            var source = ParseShopBackendFetchSource(fetchSource, nameof(fetchSource));
            EnsureCustomRemoteShopBaseUrl(source, customBaseUrl);

            var requestedAtUtc = DateTime.UtcNow;
            var caller = CreateShopBackendWebApiCaller(project, shop, source, customBaseUrl);
            var response = CallRemoteShopBackend(() => caller.GetAccount(accountId), "get-account");
            var completedAtUtc = DateTime.UtcNow;

            // As with single orders, the query info has no limit or counts, and the account is one
            // parsed JSON element.
            return new ShopRemoteAccountResult(
                Metadata: AutomationServerDiscovery.CreateMetadata(
                    "zp_shop_remote_account_get",
                    "One remote shop customer account was read directly from the published shop backend.",
                    new[]
                    {
                        "Use zp_shop_remote_orders_list when order context for this customer is needed.",
                        "Use zp_shop_remote_data_export_create when a complete XLSX export is required."
                    },
                    new[] { "zp_shop_remote_accounts_list", "zp_shop_remote_orders_list", "zp_shop_remote_data_export_create", "zp_usage_guide" },
                    new[]
                    {
                        "This tool contacts the configured online shop backend unless fetchSource=custom is supplied.",
                        "The result can contain personal customer data; handle it as personenbezogene Daten.",
                        "It reads remote backend data only and does not import it into the local project."
                    },
                    true),
                Project: BuildProjectInfo(project, resolvedProjectPath),
                Shop: ToShopStateInfo(project),
                Query: CreateRemoteShopQueryInfo(source, customBaseUrl, null, null, null, requestedAtUtc, completedAtUtc),
                Account: ParseJsonElement(response.AccountJson));
        });
    }

    /// <summary>
    /// Adds an order event directly through the published shop backend API.
    /// </summary>
    public ShopRemoteOrderBackendMutationResult AddRemoteShopOrderEvent(
        string projectPath,
        int orderId,
        string user,
        string type,
        string title,
        string? remarks,
        bool confirmAddOrderEvent,
        string fetchSource = "live",
        string? customBaseUrl = null,
        string? packagingFolderPath = null)
    {
        // The confirmation flag is checked before any other argument, so an unconfirmed call fails
        // even with a bad id.
        if (!confirmAddOrderEvent)
            throw new ArgumentException("Das Remote-Shop-Backend-Event benötigt confirmAddOrderEvent=true, weil es die veröffentlichte Shop-Backend-Datenbank ändert.", nameof(confirmAddOrderEvent));

        EnsurePositiveRemoteShopId(orderId, nameof(orderId));
        // user, type and title are required, and their normalized values are what the backend
        // receives.
        var normalizedUser = NormalizeRequired(user, nameof(user));
        var normalizedType = NormalizeRequired(type, nameof(type));
        var normalizedTitle = NormalizeRequired(title, nameof(title));
        // Remarks are optional; null or blank input becomes an empty string, so the backend call
        // always gets a string.
        var normalizedRemarks = NormalizeOptional(remarks) ?? string.Empty;

        // The project is opened with ReadOnlyMode.Open even though this method changes data,
        // because the change is made only in the remote backend.
        return OpenProject(projectPath, ReadOnlyMode.Open, packagingFolderPath, (project, resolvedProjectPath) =>
        {
            var shop = EnsureReadableShop(project);
            var source = ParseShopBackendFetchSource(fetchSource, nameof(fetchSource));
            EnsureCustomRemoteShopBaseUrl(source, customBaseUrl);

            var requestedAtUtc = DateTime.UtcNow;
            var caller = CreateShopBackendWebApiCaller(project, shop, source, customBaseUrl);
            // The backend response is thrown away: success is inferred only from
            // CallRemoteShopBackend returning without an exception. If it throws, no result is
            // built and no mutation is reported.
            CallRemoteShopBackend(() => caller.AddOrderEvent(orderId, normalizedUser, normalizedType, normalizedTitle, normalizedRemarks), "add-order-event");
            var completedAtUtc = DateTime.UtcNow;

            // The metadata passes false for the last argument, where every read method here passes
            // true. The follow-up hints warn that calling again adds another event.
            return new ShopRemoteOrderBackendMutationResult(
                Metadata: AutomationServerDiscovery.CreateMetadata(
                    "zp_shop_remote_order_event_add",
                    "A remote order backend event was appended through the published shop backend API.",
                    new[] { "Call zp_shop_remote_order_get to verify the new event if needed.", "Do not repeat this call unless duplicate order events are intended." },
                    new[] { "zp_shop_remote_order_get", "zp_shop_remote_orders_list", "zp_shop_remote_backend_session_create", "zp_usage_guide" },
                    new[]
                    {
                        "This tool contacts and mutates the configured online shop backend unless fetchSource=custom is supplied.",
                        "It does not change the local project database and does not publish files.",
                        "It requires confirmAddOrderEvent=true because the remote backend change is persistent."
                    },
                    false),
                Mutation: new AutomationMutationInfo("add_remote_shop_order_event", true, new[] { "RemoteOrderEvent" }, [], CreateRemoteShopBackendRefreshInfo("Die veröffentlichte Remote-Shop-Backend-Datenbank wurde geändert; lokale Projektdateien, Preview und generierte Website-Ausgabe sind dadurch nicht dirty. Rufe zp_shop_remote_order_get auf, um das neue Event zu prüfen, und wiederhole diese Mutation nur, wenn ein weiteres persistentes Event beabsichtigt ist.")),
                Project: BuildProjectInfo(project, resolvedProjectPath),
                Shop: ToShopStateInfo(project),
                RemoteOperation: new ShopRemoteOrderBackendMutationInfo("add_order_event", orderId, source.ToString(), customBaseUrl, requestedAtUtc, completedAtUtc, true));
        });
    }
}
