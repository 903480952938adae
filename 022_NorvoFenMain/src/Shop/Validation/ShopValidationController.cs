/*
 * Checks an online shop's setup and collects every problem it finds into one ShopValidationResult
 * instead of stopping at the first. Validate is the entry point: when the shop is enabled, it runs
 * the checks in a fixed order (settings, guarantee documents, option values, legal entities with
 * their payment methods and shipment costs, categories, articles, widgets), and each check appends
 * its findings to the shared result. When the shop is disabled, it adds a single finding that can
 * switch the shop on. A finding can carry a fix action and a navigation action. Navigation actions
 * exist only when the caller's ActionContext is BlazorModal, and build mode skips the costlier
 * data checks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Project.EditProject;
using NorvoFen.Main.Servicing;
using NorvoFen.Main.Shell.MainWindow;
using NorvoFen.Main.Shell.MainWindow.WebViewScriptCommunication.Enums;
using NorvoFen.Main.Shell.MainWindow.WebViewScriptCommunication.Models;
using NorvoFen.Main.Shell.UI.Main;
using NorvoFen.Main.Shop.Filling;
using NorvoFen.Main.Shop.Validation;
using NorvoFen.RuntimeBase.Collections;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Shop;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Helper;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper;
using NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper.Validation;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Common;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using ZetaShortPaths;
using Zeta.VoyagerLibrary.Core.Tools.Text;

namespace NorvoFen.Main.Shop.Validation
{
    /// <summary>
    /// Holds no state of its own: the only shared state is the result object that Validate creates
    /// and passes down to each check method.
    /// </summary>
    public static class ShopValidationController
    {
        /// <summary>
        /// The returned result has no items when nothing is wrong. Items appear in the order the
        /// checks run. Apart from the guarantee-document step, nothing here catches exceptions, so
        /// a cancellation or a throw from a payment-method check ends the whole call without a
        /// result.
        /// </summary>
        public static ShopValidationResult Validate(ShopValidationInformation information)
        {
            ShopValidationResult result = new ShopValidationResult();
            // This settings controller is used only to read WantOnlineShop. checkSettings creates
            // its own instance to load the settings model.
            if (new ShopSettingsController(information.Context).WantOnlineShop)
            {
                checkSettings(information, result);
                // ValidateForPublishing reports a problem by throwing. Catching every exception
                // type turns that problem into one finding, with the exception message as its
                // description, so the later checks still run.
                try
                {
                    ShopGuaranteeDocuments.ValidateForPublishing(information.Context);
                }
                catch (Exception exc)
                {
                    result.Items.Add(new ShopValidationResultItem
                    {
                        Title = "Gewährleistungsunterlagen prüfen",
                        Description = exc.Message,
                        GotoOrOpenAction = createBlazorGotoAction(information, () => EditShopController.ShowShopConfiguration())
                    });
                }
                checkOptionValues(information, result);
                checkLegalEntities(information, result);
                checkCategories(information, result);
                checkArticles(information, result);
                checkWidgets(information, result);
            }
            else
            {
                // The disabled branch produces exactly one finding. Its FixAction switches the
                // shop functions on, and its navigation action leads to the web settings editor.
                information.Cancelable.CheckThrowCancel();
                result.Items.Add(new ShopValidationResultItem
                {
                    Title = "Shop-Funktionen sind deaktiviert",
                    Description = "Sie müssen die Shop-Funktionen aktivieren, um erfolgreich den Shop zu validieren.",
                    FixAction = () => new ShopSimpleActivatorOrDeactivator(information.Context).ActivateOrDeactivate(true),
                    GotoOrOpenAction = createBlazorGotoAction(information, () =>
                    {
                        // The editor is not opened when the action is invoked. The work is queued
                        // on the idle queue and runs later.
                        MainHost.Instance.IdleQueueProcessor.AddAsync("EditProjectController.EditWebSettings", async () =>
                        {
                            // If ApplicationContext or its main form is null when the queued work
                            // runs, nothing is opened and no error is raised.
                            MainShellForm mainForm = MainHost.Instance.ApplicationContext?.MainForm;
                            if (mainForm != null)
                            {
                                // The message carries a delegate instead of data. It is invoked
                                // with the main component, whose Modal is handed to
                                // EditProjectController so the web settings open in that modal.
                                await mainForm.Context.Communication.OnAsyncActionMessageFromWinForms.InvokeAsync(new AsyncActionMessageFromWinFormsModel
                                {
                                    Action = async (main) => await new EditProjectController(MainHost.Instance.ApplicationContext.MainForm, main.Modal).EditWebSettings()
                                });
                            }
                        });
                    })
                });
            }
            return result;
        }

        /// <summary>
        /// Makes four independent checks on the core settings model, and each can add one item, so
        /// an empty model yields up to four findings. All of them navigate to the shop
        /// configuration. Only CoreModel is null-guarded; the enriched settings object itself is
        /// dereferenced directly.
        /// </summary>
        private static void checkSettings(ShopValidationInformation information, ShopValidationResult result)
        {
            information.Cancelable.CheckThrowCancel();
            ShopSettingsController sc = new ShopSettingsController(information.Context);
            ShopEnrichedSettingsModel es = sc.GetSettings();
            ShopSettingsModel s = es.CoreModel;
            // With a null CoreModel, s?.ShopName is null and counts as missing, just like a blank
            // name.
            if (string.IsNullOrWhiteSpace(s?.ShopName))
            {
                information.Cancelable.CheckThrowCancel();
                result.Items.Add(new ShopValidationResultItem
                {
                    Title = "Shop-Name muss angegeben werden",
                    GotoOrOpenAction = createBlazorGotoAction(information, () => EditShopController.ShowShopConfiguration())
                });
            }
            // This is a format check, not just a presence check, so a malformed address gets the
            // same "must be specified" title as an empty one.
            if (!StringHelper.IsValidEMailAddress(s?.EMailAddress))
            {
                information.Cancelable.CheckThrowCancel();
                result.Items.Add(new ShopValidationResultItem
                {
                    Title = "Shop-E-Mail muss angegeben werden",
                    GotoOrOpenAction = createBlazorGotoAction(information, () => EditShopController.ShowShopConfiguration())
                });
            }
            // The single-line owner address and the multi-line one are checked separately, and
            // each gets its own finding: the first is titled for the letter window, the second for
            // the invoice.
            if (string.IsNullOrWhiteSpace(s?.OwnerPostalAddressSingleLine))
            {
                information.Cancelable.CheckThrowCancel();
                result.Items.Add(new ShopValidationResultItem
                {
                    Title = "Adresse für Brieffenster muss angegeben werden",
                    GotoOrOpenAction = createBlazorGotoAction(information, () => EditShopController.ShowShopConfiguration())
                });
            }
            if (string.IsNullOrWhiteSpace(s?.OwnerPostalAddressMultiLine))
            {
                information.Cancelable.CheckThrowCancel();
                result.Items.Add(new ShopValidationResultItem
                {
                    Title = "Adresse für Rechnung muss angegeben werden",
                    GotoOrOpenAction = createBlazorGotoAction(information, () => EditShopController.ShowShopConfiguration())
                });
            }
        }

        /// <summary>
        /// Skipped during a build. The option-value validator receives the same Cancelable, and
        /// each error string it returns becomes a separate finding whose title is that string.
        /// </summary>
        private static void checkOptionValues(ShopValidationInformation information, ShopValidationResult result)
        {
            if (isQuckMode(information))
            {
                return;
            }

            information.Cancelable.CheckThrowCancel();
            ShopOptionValueValidationController ca = new ShopOptionValueValidationController(information.Context);
            ShopOptionValueValidationResult r = ca.Validate(new ShopOptionValueValidationInformation { Cancelable = information.Cancelable });
            foreach (string error in r.ValidationErrors)
            {
                result.Items.Add(new ShopValidationResultItem
                {
                    Title = error,
                    GotoOrOpenAction = createBlazorGotoAction(information, () => EditShopController.ShowShopConfiguration())
                });
            }
        }

        /// <summary>
        /// Every legal entity returned by GetAll is checked, active or not. When there are no legal
        /// entities at all, this step adds nothing.
        /// </summary>
        private static void checkLegalEntities(ShopValidationInformation information, ShopValidationResult result)
        {
            information.Cancelable.CheckThrowCancel();
            ShopLegalEntityController lc = new ShopLegalEntityController(information.Context);
            ShopLegalEntityModel[] legalEntities = lc.GetAll();
            foreach (ShopLegalEntityModel le in legalEntities)
            {
                information.Cancelable.CheckThrowCancel();
                checkLegalEntity(information, result, le);
            }
        }

        /// <summary>
        /// The second argument of ShowLegalEntity follows a fixed grouping: 0 for language,
        /// currency, VAT rates and decimal separator; 1 for the legal pages; 2 for payment methods
        /// (in checkPaymentMethods); and 3 for shipment costs (in checkShipmentCosts).
        /// </summary>
        private static void checkLegalEntity(ShopValidationInformation information, ShopValidationResult result, ShopLegalEntityModel le)
        {
            information.Cancelable.CheckThrowCancel();
            if (string.IsNullOrWhiteSpace(le.LanguageCode))
            {
                result.Items.Add(new ShopValidationResultItem
                {
                    Title = "Eine Sprache muss ausgewählt werden",
                    GotoOrOpenAction = createBlazorGotoAction(information, () => EditShopController.ShowLegalEntity(le, 0))
                });
            }
            if (string.IsNullOrWhiteSpace(le.CurrencyCode))
            {
                result.Items.Add(new ShopValidationResultItem
                {
                    Title = "Eine Währung muss angegeben werden",
                    GotoOrOpenAction = createBlazorGotoAction(information, () => EditShopController.ShowLegalEntity(le, 0))
                });
            }
            // Fails when GetVatFactors yields no entries at all, so a single rate of any value is
            // enough to pass.
            if (le.GetVatFactors().None())
            {
                result.Items.Add(new ShopValidationResultItem
                {
                    Title = "Mindestens ein MwSt.-Satz muss angegeben werden",
                    GotoOrOpenAction = createBlazorGotoAction(information, () => EditShopController.ShowLegalEntity(le, 0))
                });
            }
            if (string.IsNullOrWhiteSpace(le.DecimalSeparator))
            {
                result.Items.Add(new ShopValidationResultItem
                {
                    Title = "Dezimaltrennzeichen muss angegeben werden",
                    GotoOrOpenAction = createBlazorGotoAction(information, () => EditShopController.ShowLegalEntity(le, 0))
                });
            }

            if (!le.AgbPageOid.StartsWithNoCase("oid://"))
            {
                result.Items.Add(new ShopValidationResultItem
                {
                    Title = "Eine AGB-Seite muss ausgewählt werden",
                    GotoOrOpenAction = createBlazorGotoAction(information, () => EditShopController.ShowLegalEntity(le, 1))
                });
            }
            if (!le.RevocationPageOid.StartsWithNoCase("oid://"))
            {
                result.Items.Add(new ShopValidationResultItem
                {
                    Title = "Eine Widerrufs-Seite muss ausgewählt werden",
                    GotoOrOpenAction = createBlazorGotoAction(information, () => EditShopController.ShowLegalEntity(le, 1))
                });
            }
            if (!le.ShipmentCostsPageOid.StartsWithNoCase("oid://"))
            {
                result.Items.Add(new ShopValidationResultItem
                {
                    Title = "Eine Versandkosten-Seite muss ausgewählt werden",
                    GotoOrOpenAction = createBlazorGotoAction(information, () => EditShopController.ShowLegalEntity(le, 1))
                });
            }
            // Null collections are replaced by empty arrays, so an entity without payment methods
            // or shipment cost sets gets the "at least one active" finding instead of a null
            // dereference.
            checkPaymentMethods(information, result, le, le.PaymentMethods?.ToArray() ?? Array.Empty<ShopPaymentMethodModel>());
            checkShipmentCosts(information, result, le, le.ShipmentCostSets?.ToArray() ?? Array.Empty<ShopShipmentCostSetModel>());
        }

        /// <summary>
        /// Inactive payment methods are ignored throughout. If none is active, one finding is added
        /// and nothing else is checked. Otherwise duplicate types are reported first, then each
        /// active method's required fields.
        /// </summary>
        private static void checkPaymentMethods(ShopValidationInformation information, ShopValidationResult result, ShopLegalEntityModel le, ShopPaymentMethodModel[] paymentMethods)
        {
            information.Cancelable.CheckThrowCancel();
            if (paymentMethods.Where(p => p.IsActive).None())
            {
                result.Items.Add(new ShopValidationResultItem
                {
                    Title = "Mindestens eine aktive Zahlungsart muss angegeben werden",
                    GotoOrOpenAction = createBlazorGotoAction(information, () => EditShopController.ShowLegalEntity(le, 2))
                });
            }
            else
            {
                // A payment type other than Anything counts as duplicated when two or more distinct
                // active entries share it. Two active entries of type Stripe give Count = 2 and one
                // finding; one active Stripe entry and one inactive one give Count = 1 and no
                // finding. The text shown is the type's enum description, not the enum name.
                var multipleTypes = paymentMethods
                                    .Where(p => p.IsActive && p.Type != ShopPaymentMethod.Anything)
                                    .GroupBy(p => p.Type)
                                    .Select(p => new { Type = p.Key, Count = p.Distinct().Count() })
                                    .Where(p => p.Count > 1)
                                    .Select(p => p.Type.GetEnumDescription())
                                    .ToArray();

                // One finding per duplicated type, not per entry: three active Stripe entries
                // still give one finding.
                foreach (string mt in multipleTypes)
                {
                    information.Cancelable.CheckThrowCancel();
                    result.Items.Add(new ShopValidationResultItem
                    {
                        Title = "Der Zahlungsart-Typ " + mt + " wurde mehrmals angegeben",
                        GotoOrOpenAction = createBlazorGotoAction(information, () => EditShopController.ShowLegalEntity(le, 2))
                    });
                }

                // The switch checks each active method by its type. Each method's navigation
                // action captures its own loop variable, because a foreach variable is fresh in
                // every iteration, so every finding opens the method that caused it.
                foreach (ShopPaymentMethodModel paymentMethod in paymentMethods.Where(p => p.IsActive))
                {
                    information.Cancelable.CheckThrowCancel();
                    switch (paymentMethod.Type)
                    {
                        case ShopPaymentMethod.Paypal:
                            // PayPal needs all three credentials. Any blank one gives a single
                            // combined finding, not one per field.
                            if (string.IsNullOrWhiteSpace(paymentMethod.PayPalApiUserName)
                                || string.IsNullOrWhiteSpace(paymentMethod.PayPalApiPassword)
                                || string.IsNullOrWhiteSpace(paymentMethod.PayPalSignature))
                            {
                                result.Items.Add(new ShopValidationResultItem
                                {
                                    Title = "Zahlungsart-PayPal-Informationen müssen angegeben werden",
                                    GotoOrOpenAction = createBlazorGotoAction(information, () => EditShopController.ShowPaymentMethod(paymentMethod))
                                });
                            }
                            break;
                        case ShopPaymentMethod.Stripe:
                            // Stripe needs both the public key and the secret key. One finding
                            // covers either one missing.
                            if (string.IsNullOrWhiteSpace(paymentMethod.StripePublicApiKey)
                                || string.IsNullOrWhiteSpace(paymentMethod.StripeApiKey))
                            {
                                result.Items.Add(new ShopValidationResultItem
                                {
                                    Title = "Zahlungsart-Stripe-Informationen müssen angegeben werden",
                                    GotoOrOpenAction = createBlazorGotoAction(information, () => EditShopController.ShowPaymentMethod(paymentMethod))
                                });
                            }
                            break;
                        case ShopPaymentMethod.PaymentInAdvance:
                            // When IBAN, BIC or bank name is blank, only the "must be specified"
                            // finding is added. The IBAN and BIC format checks run only when all
                            // three are present. Example: a present but invalid IBAN with a valid
                            // BIC gives exactly one IBAN finding.
                            if (string.IsNullOrWhiteSpace(paymentMethod.InvoiceIban) || string.IsNullOrWhiteSpace(paymentMethod.InvoiceBic) || string.IsNullOrWhiteSpace(paymentMethod.InvoiceBankName))
                            {
                                result.Items.Add(new ShopValidationResultItem
                                {
                                    Title = "Zahlungsart-Vorkasse-Informationen müssen angegeben werden",
                                    GotoOrOpenAction = createBlazorGotoAction(information, () => EditShopController.ShowPaymentMethod(paymentMethod))
                                });
                            }
                            else
                            {
                                if (!IbanValidationHelper.IsIbanValid(paymentMethod.InvoiceIban))
                                {
                                    result.Items.Add(new ShopValidationResultItem
                                    {
                                        Title = "IBAN in Zahlungsart-Vorkasse-Informationen ist ungültig",
                                        GotoOrOpenAction = createBlazorGotoAction(information, () => EditShopController.ShowPaymentMethod(paymentMethod))
                                    });
                                }
                                if (!IbanValidationHelper.IsBicValid(paymentMethod.InvoiceBic))
                                {
                                    result.Items.Add(new ShopValidationResultItem
                                    {
                                        Title = "BIC in Zahlungsart-Vorkasse-Informationen ist ungültig",
                                        GotoOrOpenAction = createBlazorGotoAction(information, () => EditShopController.ShowPaymentMethod(paymentMethod))
                                    });
                                }
                            }
                            break;
                        case ShopPaymentMethod.BillSepa:
                            // Same rule as advance payment: the presence check comes first, and
                            // only when all three fields are filled are IBAN and BIC checked
                            // separately for format, with invoice-specific titles.
                            if (string.IsNullOrWhiteSpace(paymentMethod.InvoiceIban) || string.IsNullOrWhiteSpace(paymentMethod.InvoiceBic) || string.IsNullOrWhiteSpace(paymentMethod.InvoiceBankName))
                            {
                                result.Items.Add(new ShopValidationResultItem
                                {
                                    Title = "Zahlungsart-Rechnungs-Informationen müssen angegeben werden",
                                    GotoOrOpenAction = createBlazorGotoAction(information, () => EditShopController.ShowPaymentMethod(paymentMethod))
                                });
                            }
                            else
                            {
                                if (!IbanValidationHelper.IsIbanValid(paymentMethod.InvoiceIban))
                                {
                                    result.Items.Add(new ShopValidationResultItem
                                    {
                                        Title = "IBAN in Zahlungsart-Rechnungs-Informationen ist ungültig",
                                        GotoOrOpenAction = createBlazorGotoAction(information, () => EditShopController.ShowPaymentMethod(paymentMethod))
                                    });
                                }
                                if (!IbanValidationHelper.IsBicValid(paymentMethod.InvoiceBic))
                                {
                                    result.Items.Add(new ShopValidationResultItem
                                    {
                                        Title = "BIC in Zahlungsart-Rechnungs-Informationen ist ungültig",
                                        GotoOrOpenAction = createBlazorGotoAction(information, () => EditShopController.ShowPaymentMethod(paymentMethod))
                                    });
                                }
                            }
                            break;
                        // These two types have no required fields checked here.
                        case ShopPaymentMethod.PaymentOnDelivery:
                        case ShopPaymentMethod.Mollie:
                            break;
                        // Any active type not named in the cases above, Anything included, throws
                        // here. Nothing in Validate catches this, so the whole validation call
                        // ends with the exception.
                        default:
                            throw new ArgumentOutOfRangeException();
                    }
                }
            }
        }

        /// <summary>
        /// If no shipment cost set is active, one finding is added. Otherwise each active set is
        /// checked for countries (unless it is catch-all) and for at least one active cost range.
        /// </summary>
        private static void checkShipmentCosts(ShopValidationInformation information, ShopValidationResult result, ShopLegalEntityModel le, ShopShipmentCostSetModel[] shipmentCosts)
        {
            information.Cancelable.CheckThrowCancel();
            if (shipmentCosts.Where(s => s.IsActive).None())
            {
                result.Items.Add(new ShopValidationResultItem
                {
                    Title = "Mindestens eine aktive Versandkosten-Definition muss angegeben werden",
                    GotoOrOpenAction = createBlazorGotoAction(information, () => EditShopController.ShowLegalEntity(le, 3))
                });
            }
            else
            {
                foreach (ShopShipmentCostSetModel shipmentCost in shipmentCosts.Where(s => s.IsActive))
                {
                    if (!shipmentCost.IsCatchAllCountries)
                    {
                        // The "== true" comparison means a null CountryCodes gives no finding.
                        // Only a non-null empty collection is reported.
                        if (shipmentCost.CountryCodes?.None() == true)
                        {
                            result.Items.Add(new ShopValidationResultItem
                            {
                                Title = "Versandkosten-Länder müssen definiert werden",
                                GotoOrOpenAction = createBlazorGotoAction(information, () => EditShopController.ShowShipmentCostSet(shipmentCost))
                            });
                        }
                    }
                    // As with countries, a null ShipmentCosts collection gives no finding. Only a
                    // present collection with no active range does. Example: two ranges, both
                    // inactive, give the finding.
                    if (shipmentCost.ShipmentCosts?.Where(s => s.IsActive).None() == true)
                    {
                        result.Items.Add(new ShopValidationResultItem
                        {
                            Title = "Mindestens ein aktiver Versandkosten-Bereich muss definiert werden",
                            GotoOrOpenAction = createBlazorGotoAction(information, () => EditShopController.ShowShipmentCostSet(shipmentCost))
                        });
                    }
                }
            }
        }

        /// <summary>
        /// Skipped during a build. Only active root categories are walked, so inactive roots and
        /// everything beneath them go unchecked. The FixAction captures this controller and calls
        /// EnsureAtLeastOneCategory when the user applies it.
        /// </summary>
        private static void checkCategories(ShopValidationInformation information, ShopValidationResult result)
        {
            if (isQuckMode(information))
            {
                return;
            }

            information.Cancelable.CheckThrowCancel();
            ShopCategoryController cc = new ShopCategoryController(information.Context);
            ShopCategoryModel[] rootCategories = cc.GetRootCategories();
            if (rootCategories.Where(c => c.IsActive).None())
            {
                result.Items.Add(new ShopValidationResultItem
                {
                    Title = "Mindestens eine aktive Kategorie muss vorhanden sein",
                    FixAction = () => cc.EnsureAtLeastOneCategory(),
                    GotoOrOpenAction = createShopCategoriesGotoAction(information)
                });
            }
            else
            {
                foreach (ShopCategoryModel cat in rootCategories.Where(c => c.IsActive))
                {
                    information.Cancelable.CheckThrowCancel();
                    checkCategory(information, result, cat);
                }
            }
        }

        /// <summary>
        /// Walks the category tree depth-first by recursion, adding at most one finding per
        /// category when any of its language entries has a blank name. A null Id is passed as 0
        /// when fetching children. Inactive children are skipped together with their whole subtree,
        /// and a new controller is created on every call.
        /// </summary>
        private static void checkCategory(ShopValidationInformation information, ShopValidationResult result, ShopCategoryModel cat)
        {
            information.Cancelable.CheckThrowCancel();
            // A null Languages collection gives no finding, because the null-conditional result is
            // compared with true.
            if (cat.Languages?.Any(l => string.IsNullOrWhiteSpace(l.Name)) == true)
            {
                result.Items.Add(new ShopValidationResultItem
                {
                    Title = "Der Kategorie-Name ist in manchen Sprachen leer",
                    GotoOrOpenAction = createShopCategoryGotoAction(information, cat)
                });
            }

            ShopCategoryController cc = new ShopCategoryController(information.Context);
            ShopCategoryModel[] children = cc.GetChildCategories(cat.Id ?? 0);
            foreach (ShopCategoryModel childCategory in children.Where(c => c.IsActive))
            {
                information.Cancelable.CheckThrowCancel();
                checkCategory(information, result, childCategory);
            }
        }

        /// <summary>
        /// Skipped during a build. When no article is active, a single finding is added and no
        /// article is checked. Otherwise every active article is checked by checkArticle.
        /// </summary>
        private static void checkArticles(ShopValidationInformation information, ShopValidationResult result)
        {
            if (isQuckMode(information))
            {
                return;
            }

            information.Cancelable.CheckThrowCancel();
            ShopArticleController ac = new ShopArticleController(information.Context);
            var allArticles = ac.GetAll();
            if (allArticles.Where(a => a.IsActive).None())
            {
                result.Items.Add(new ShopValidationResultItem
                {
                    Title = "Mindestens ein aktiver Artikel muss vorhanden sein",
                    GotoOrOpenAction = createShopArticlesGotoAction(information)
                });
            }
            else
            {
                foreach (ShopArticleModel article in allArticles.Where(a => a.IsActive))
                {
                    information.Cancelable.CheckThrowCancel();
                    checkArticle(information, result, article);
                }
            }
        }

        /// <summary>
        /// Each article can add two findings: a blank name in some language, and no active category
        /// assignment. Both navigate to that article.
        /// </summary>
        private static void checkArticle(ShopValidationInformation information, ShopValidationResult result, ShopArticleModel article)
        {
            information.Cancelable.CheckThrowCancel();
            if (article.Languages?.Any(l => string.IsNullOrWhiteSpace(l.Name)) == true)
            {
                result.Items.Add(new ShopValidationResultItem
                {
                    Title = "Der Artikel-Name ist in manchen Sprachen leer",
                    GotoOrOpenAction = createShopArticleGotoAction(information, article)
                });
            }

            ShopArticleController ac = new ShopArticleController(information.Context);
            // A null article Id is passed as 0. When none of the returned categories is active,
            // including when none is returned, the assignment finding is added.
            ShopCategoryModel[] categories = ac.GetCategoriesForArticle(article.Id ?? 0);
            if (categories.Where(c => c.IsActive).None())
            {
                result.Items.Add(new ShopValidationResultItem
                {
                    Title = "Der Artikel ist keiner aktiven Kategorie zugeordnet",
                    GotoOrOpenAction = createShopArticleGotoAction(information, article)
                });
            }
        }

        /// <summary>
        /// Collects the non-deprecated article styles of the shop zone. If there are none, it
        /// returns before the revocation button check. Otherwise it runs that check, then tests
        /// each style's minimum and maximum usage per project folder. A minimum or maximum of 0
        /// means that bound is unused. The findings here have no navigation action.
        /// </summary>
        private static void checkWidgets(ShopValidationInformation information, ShopValidationResult result)
        {
            information.Cancelable.CheckThrowCancel();

            var shopStyles = information.Context?.Project
                ?.StyleManager
                ?.GetAllArticleStyles()
                ?.Where(style => style != null && !style.IsDeprecated && style.Zone == StyleZone.Shop)
                ?.ToList();
            if (shopStyles.None())
            {
                return;
            }

            // The mode arguments include inactive and invisible folders. The same list feeds both
            // the revocation button check and the per-style counts below.
            var projectFolders = information.Context?.Project?.PageManager?
                .GetAllProjectFolders(PageActiveMode.ActiveOrInactive, PageVisibleMode.VisibleOrInvisible);

            checkRevocationButtonWidget(information, result, shopStyles, projectFolders);

            foreach (var style in shopStyles ?? new List<WebArticleStyle>())
            {
                int min = style?.MinInstanceCountPerProjectFolder ?? 0;
                int max = style?.MaxInstanceCountPerProjectFolder ?? 0;

                if ((min > 0) || (max > 0))
                {
                    // One counter per project folder. With no folders, the array is empty and no
                    // count can break a bound, so a style with a minimum still yields no finding.
                    int[] counts = new int[projectFolders?.Count ?? 0];

                    for (int index = 0; index < (projectFolders?.Count ?? 0); index++)
                    {
                        var pf = projectFolders?[index];
                        // Counts the active articles of this style whose page belongs to the
                        // current folder. The article lookup by style name is repeated for every
                        // folder.
                        var articles = information.Context?.Project?.ArticleManager?
                            .GetArticlesByArticleStyleName(style?.Name)?
                            .Where(a =>
                                (a?.IsActive == true)
                                && (a.Page?.ProjectFolderID == pf?.ID));
                        counts[index] = articles?.Count() ?? default;
                    }

                    bool atLeastOneCountIsTooSmall = false;
                    bool atLeastOneCountIsTooBig = false;

                    // A style gets at most one "too rare" and one "too frequent" finding, however
                    // many folders break a bound. Example: min 1, max 2 and folder counts 0, 1, 3
                    // give both findings once.
                    foreach (int count in counts)
                    {
                        if (min > 0 && (count < min))
                        {
                            atLeastOneCountIsTooSmall = true;
                        }

                        if (max > 0 && (count > max))
                        {
                            atLeastOneCountIsTooBig = true;
                        }
                    }

                    if (atLeastOneCountIsTooSmall)
                    {
                        result.Items.Add(new ShopValidationResultItem
                        {
                            Title = $"Der Artikelstil „{style?.UINameIntelligent}“ wird zu selten verwendet",
                            Description = ((max > 0)
                                            ? $"Der Artikelstil „{style?.UINameIntelligent}“ muss mindestens {min} und maximal {max} Mal verwendet werden."
                                            : $"Der Artikelstil „{style?.UINameIntelligent}“ muss mindestens {min} Mal verwendet werden.")
                        });
                    }

                    if (atLeastOneCountIsTooBig)
                    {
                        result.Items.Add(new ShopValidationResultItem
                        {
                            Title = $"Der Artikelstil „{style?.UINameIntelligent}“ wird zu oft verwendet",
                            Description = ((min > 0)
                                            ? $"Der Artikelstil „{style?.UINameIntelligent}“ muss mindestens {min} und maximal {max} Mal verwendet werden."
                                            : $"Der Artikelstil „{style?.UINameIntelligent}“ darf maximal {max} Mal verwendet werden.")
                        });
                    }
                }
            }
        }

        /// <summary>
        /// When no shop style has the revocation-button editor type, it adds one finding and
        /// returns. Otherwise it lists the folders with no active article of that style on one of
        /// their pages and adds one finding naming them. Null folder entries are skipped.
        /// </summary>
        private static void checkRevocationButtonWidget(
            ShopValidationInformation information,
            ShopValidationResult result,
            IEnumerable<WebArticleStyle> shopStyles,
            IEnumerable<WebPage> projectFolders)
        {
            information.Cancelable.CheckThrowCancel();

            // Find revocation button style
            var revocationStyle = shopStyles?.FirstOrDefault(s =>
                s?.EditorType == ArticleEditorType.ShopSmallRevocationButton);
            // This finding and the missing-button finding below have no navigation action, so they
            // appear in every ActionContext without a link.
            if (revocationStyle == null)
            {
                result.Items.Add(new ShopValidationResultItem
                {
                    Title = "Shop-Widerrufsbutton ist nicht verfügbar",
                    Description = "Der Artikelstil für den Shop-Widerrufsbutton konnte nicht gefunden werden. Die Widerrufsfunktion muss für Verbraucher leicht zugänglich sein."
                });
                return;
            }

            // Find all active articles with the revocation button style
            var revocationArticles = information.Context?.Project?.ArticleManager?
                .GetArticlesByArticleStyleName(revocationStyle.Name)?
                .Where(a => a?.IsActive == true)
                .ToList() ?? new List<WebArticle>();

            // Check each active project folder has at least one revocation button
            var foldersWithoutRevocationButton = new List<string>();
            foreach (var projectFolder in projectFolders ?? Array.Empty<WebPage>())
            {
                information.Cancelable.CheckThrowCancel();
                if (projectFolder == null) continue;

                bool hasRevocationButton = revocationArticles.Any(a =>
                    a.Page?.ProjectFolderID == projectFolder.ID);

                if (!hasRevocationButton)
                {
                    // A folder without a name is listed by its ID instead, for example
                    // "Projektordner 12".
                    foldersWithoutRevocationButton.Add(projectFolder.Name ?? $"Projektordner {projectFolder.ID}");
                }
            }

            if (foldersWithoutRevocationButton.Count > 0)
            {
                // The list names at most five folders. Example: seven affected folders give the
                // first five names followed by ", ...".
                string folderList = foldersWithoutRevocationButton.Count <= 5
                    ? string.Join(", ", foldersWithoutRevocationButton)
                    : string.Join(", ", foldersWithoutRevocationButton.Take(5)) + ", ...";

                result.Items.Add(new ShopValidationResultItem
                {
                    Title = "Shop-Widerrufsbutton fehlt",
                    Description = $"In mindestens einem aktiven Projektordner ist kein aktiver Artikel mit dem Stil „{revocationStyle.UINameIntelligent}“ vorhanden. Platzieren Sie den Widerrufsbutton idealerweise gut sichtbar im Footer. Betroffene Projektordner: {folderList}"
                });
            }
        }
        /// <summary>
        /// Returns the caller's action only in the BlazorModal context, and null otherwise, so the
        /// finding carries no navigation there. Callers build the action either way, but it runs
        /// only when invoked. Fix actions are not gated by this rule.
        /// </summary>
        private static Action createBlazorGotoAction(ShopValidationInformation information, Action action)
        {
            if (information.ActionContext != ShopValidationActionContext.BlazorModal)
            {
                return null;
            }
            return action;
        }

        /// <summary>
        /// Follows the same BlazorModal rule as createBlazorGotoAction, with a fixed target: the
        /// category list.
        /// </summary>
        private static Action createShopCategoriesGotoAction(ShopValidationInformation information)
        {
            if (information.ActionContext != ShopValidationActionContext.BlazorModal)
            {
                return null;
            }
            return () => EditShopController.ShowShopCategoriesFromBlazor();
        }

        /// <summary>
        /// Follows the same rule, and the returned action captures the category it was created for.
        /// </summary>
        private static Action createShopCategoryGotoAction(ShopValidationInformation information, ShopCategoryModel category)
        {
            if (information.ActionContext != ShopValidationActionContext.BlazorModal)
            {
                return null;
            }
            return () => EditShopController.ShowShopCategoryFromBlazor(category);
        }

        /// <summary>
        /// Follows the same rule, with the article list as its target.
        /// </summary>
        private static Action createShopArticlesGotoAction(ShopValidationInformation information)
        {
            if (information.ActionContext != ShopValidationActionContext.BlazorModal)
            {
                return null;
            }
            return () => EditShopController.ShowShopArticlesFromBlazor();
        }

        /// <summary>
        /// Follows the same rule, and the returned action captures the article it was created for.
        /// </summary>
        private static Action createShopArticleGotoAction(ShopValidationInformation information, ShopArticleModel article)
        {
            if (information.ActionContext != ShopValidationActionContext.BlazorModal)
            {
                return null;
            }
            return () => EditShopController.ShowShopArticleFromBlazor(article);
        }

        /// <summary>
        /// Returns the DuringBuild flag. When it is true, the option-value, category and article
        /// checks return at once, while the settings, guarantee-document, legal-entity and widget
        /// checks still run.
        /// </summary>
        private static bool isQuckMode(ShopValidationInformation information)
        {
            return information.DuringBuild;
        }
    }
}
