/*
 * Converts a cumulated update-check request from the application's communication models into the
 * REST accessor's API models, sends it through CumulatedComponentsRestApiManager, and converts the
 * reply back. Control enters only through CheckDownloadUpdatesAsync, which builds a fresh manager,
 * maps the request down through nested per-kind mappers (environment, widget, layout, project
 * template, article group, packaging generic folder and key/value infos), awaits the call and maps
 * the response up. Each nested model kind has a mapper in each direction, picked by C# overload
 * resolution on the parameter type, which is why the same method names repeat. No state survives a
 * call; each manager gets the current web proxy and a logger that writes to
 * System.Diagnostics.Trace.
 */
using System;
using System.Linq;
using System.Diagnostics;
using System.Threading.Tasks;
using NorvoFen.BackendRuntime.WebApiAccessor;
using NorvoFen.BackendRuntime.WebApiAccessor.Models;
using NorvoFen.BackendRuntime.WebApiAccessor.Models.CumulatedComponents;
using NorvoFen.Main.Updating.Cumulated.CommunicationModels;
using NorvoFen.Main.WebAccess;

namespace NorvoFen.Main.Updating.Cumulated
{
    /// <summary>
    /// Declares no fields, so an instance carries nothing from one call to the next. Every helper
    /// is static and builds new objects, so nothing from a request tree is cached here.
    /// </summary>
    sealed class CumulatedComponentsRestAccess
    {
        /// <summary>
        /// The whole request tree is converted before the network call starts, and the reply is
        /// converted only after the awaited call finishes. Nothing here catches exceptions, so a
        /// failure in the manager or in a mapper reaches the caller unchanged.
        /// </summary>
        public async Task<CumulatedComponentsUpdateCheckResult> CheckDownloadUpdatesAsync(CumulatedComponentsUpdateCheckInformation information)
        {
            // Only the top-level argument is checked. Nested members may be null: each nested
            // mapper returns null for null input instead of throwing.
            if (information == null)
            {
                throw new ArgumentNullException("information");
            }

            // A new manager is built on every call. The proxy read in createServerInformation
            // therefore reflects WebServiceManager.Current at the moment of this call.
            var manager = createManager();
            // The second argument is always passed as default, so callers of this method cannot
            // supply their own value for it.
            var result = await manager.CheckDownloadUpdates(mapToApiModel(information), default);
            // The reply is read directly by mapToSoapModel, so this relies on the manager
            // returning a response object. Null result arrays inside that response stay null after
            // mapping.
            return mapToSoapModel(result);
        }

        /// <summary>
        /// Builds the top-level request. Each nested property goes through the overload whose
        /// parameter type matches it; for example, information.LayoutInfo of type
        /// SimpleOnlineLayoutLibraryDownloadLayoutInformation selects the layout mapper.
        /// Request-level flags such as DontAddNewElements are copied as they stand, and the
        /// per-kind models carry their own copies of the same flags. This code passes both along
        /// and does not reconcile them.
        /// </summary>
        private static CumulatedComponentsUpdateCheckRequestApiModel mapToApiModel(CumulatedComponentsUpdateCheckInformation information)
        {
            // The properties are listed alphabetically. An object initializer assigns them in
            // written order, but none depends on another, so reordering changes nothing. ApiKey
            // passes through unchanged.
            return new CumulatedComponentsUpdateCheckRequestApiModel()
            {
                AdditionalInfos = mapToApiModels(information.AdditionalInfos),
                ApiKey = information.ApiKey,
                ArticleGroupInfo = mapToApiModel(information.ArticleGroupInfo),
                DontAddNewElements = information.DontAddNewElements,
                DownloadNewElementsMinimalOnly = information.DownloadNewElementsMinimalOnly,
                EnvironmentInfo = mapToApiModel(information.EnvironmentInfo),
                LayoutInfo = mapToApiModel(information.LayoutInfo),
                OnlyCheckForExistNoDownload = information.OnlyCheckForExistNoDownload,
                PackagingGenericFolderInfo = mapToApiModel(information.PackagingGenericFolderInfo),
                ProjectTemplateInfo = mapToApiModel(information.ProjectTemplateInfo),
                WantSingleElementOnly = information.WantSingleElementOnly,
                WidgetInfo = mapToApiModel(information.WidgetInfo),
            };
        }

        /// <summary>
        /// Copies the three flags and maps each per-kind result array with the mapToSoapModels
        /// overload for its element type. The response carries no environment data and no per-kind
        /// check infos, only these arrays and flags.
        /// </summary>
        private static CumulatedComponentsUpdateCheckResult mapToSoapModel(CumulatedComponentsUpdateCheckResponseApiModel result)
        {
            // Example: a response with three WidgetResults and LayoutResults null gives a result
            // with a three-element WidgetResults in the same order and LayoutResults null.
            return new CumulatedComponentsUpdateCheckResult()
            {
                AdditionalInfos = mapToSoapModels(result.AdditionalInfos),
                ArticleGroupResults = mapToSoapModels(result.ArticleGroupResults),
                LayoutResults = mapToSoapModels(result.LayoutResults),
                MustRebuild = result.MustRebuild,
                NeedApplyLayout = result.NeedApplyLayout,
                OnlyCheckForExistNoDownload = result.OnlyCheckForExistNoDownload,
                PackagingGenericFolderResults = mapToSoapModels(result.PackagingGenericFolderResults),
                ProjectTemplateResults = mapToSoapModels(result.ProjectTemplateResults),
                WidgetResults = mapToSoapModels(result.WidgetResults),
            };
        }

        /// <summary>
        /// Copies all twelve environment properties one-to-one with no conversion. LCIDs, version
        /// fields, PCID and license fields pass through exactly as supplied.
        /// </summary>
        private static CumulatedEnvironmentInfoApiModel? mapToApiModel(SafeApplicationEnvironmentInformation? information)
        {
            // Null input gives null rather than an empty model, so the request's EnvironmentInfo
            // stays absent when the caller supplied none.
            if (information != null)
            {
                // A property added to either environment type needs a matching line here and in
                // the reverse mapper. Otherwise it is left at its default without any error.
                return new CumulatedEnvironmentInfoApiModel()
                {
                    CurrentCultureLCID = information.CurrentCultureLCID,
                    CurrentUICultureLCID = information.CurrentUICultureLCID,
                    Is64BitOperatingSystem = information.Is64BitOperatingSystem,
                    Is64BitProcess = information.Is64BitProcess,
                    LicenseKey = information.LicenseKey,
                    LicenseName = information.LicenseName,
                    NetVersion = information.NetVersion,
                    OS = information.OS,
                    PCID = information.PCID,
                    UsedUILanguage3 = information.UsedUILanguage3,
                    VersionDate = information.VersionDate,
                    VersionNo = information.VersionNo,
                };
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Mirrors the forward environment mapper over the same twelve properties. Mapping one way
        /// and then back yields an object with equal property values.
        /// </summary>
        private static SafeApplicationEnvironmentInformation? mapToSoapModel(CumulatedEnvironmentInfoApiModel? model)
        {
            if (model != null)
            {
                return new SafeApplicationEnvironmentInformation()
                {
                    CurrentCultureLCID = model.CurrentCultureLCID,
                    CurrentUICultureLCID = model.CurrentUICultureLCID,
                    Is64BitOperatingSystem = model.Is64BitOperatingSystem,
                    Is64BitProcess = model.Is64BitProcess,
                    LicenseKey = model.LicenseKey,
                    LicenseName = model.LicenseName,
                    NetVersion = model.NetVersion,
                    OS = model.OS,
                    PCID = model.PCID,
                    UsedUILanguage3 = model.UsedUILanguage3,
                    VersionDate = model.VersionDate,
                    VersionNo = model.VersionNo,
                };
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Maps key/value infos. Every mapper here whose model has an AdditionalInfos property
        /// calls this overload or its reverse. Null stays null and an empty array becomes an empty
        /// array. Order and duplicate keys are kept because no dictionary is involved:
        /// [{a,1},{a,2}] becomes two elements in that order.
        /// </summary>
        private static CumulatedInfoValueApiModel[]? mapToApiModels(InfoValue[]? informations)
        {
            if (informations == null)
            {
                return null;
            }
            else
            {
                // Select is deferred, but ToArray runs it immediately. The returned array is built
                // before the method returns, and later changes to the input array do not affect
                // it.
                return informations.Select(m =>
                {
                    // A null element in informations throws here, because m.Key is read without a
                    // check. Only the array itself may be null.
                    return new CumulatedInfoValueApiModel()
                    {
                        Key = m.Key,
                        Value = m.Value,
                    };
                }).ToArray();
            }
        }

        /// <summary>
        /// Reverse of the key/value mapper, with the same rules: null in gives null out, the order
        /// is kept, and a null element throws when m.Key is read.
        /// </summary>
        private static InfoValue[]? mapToSoapModels(CumulatedInfoValueApiModel[]? models)
        {
            if (models == null)
            {
                return null;
            }
            else
            {
                return models.Select(m =>
                {
                    return new InfoValue()
                    {
                        Key = m.Key,
                        Value = m.Value,
                    };
                }).ToArray();
            }
        }

        /// <summary>
        /// Copies the widget check flags and maps each WidgetInfos element inline, including its
        /// own AdditionalInfos. The ?. operator means a null WidgetInfos becomes a null array while
        /// the rest of the model is still built.
        /// </summary>
        private static CumulatedWidgetCheckApiModel? mapToApiModel(SimpleOnlineWidgetLibraryDownloadWidgetInformation? information)
        {
            if (information != null)
            {
                // The flags here are the per-widget-kind copies. Ignore exists only at this level
                // and has no request-level counterpart.
                return new CumulatedWidgetCheckApiModel()
                {
                    AdditionalInfos = mapToApiModels(information.AdditionalInfos),
                    DontAddNewElements = information.DontAddNewElements,
                    DownloadNewElementsMinimalOnly = information.DownloadNewElementsMinimalOnly,
                    Ignore = information.Ignore,
                    OnlyCheckForExistNoDownload = information.OnlyCheckForExistNoDownload,
                    WantSingleElementOnly = information.WantSingleElementOnly,
                    WidgetInfos = information.WidgetInfos?.Select(m =>
                    {
                        // Copies five properties for each widget entry. WidgetID, WidgetFolderName
                        // and HaveWidgetVersionNumber pass through unchanged, and a null element
                        // in WidgetInfos throws when its members are read.
                        return new CumulatedWidgetInfoApiModel()
                        {
                            AdditionalInfos = mapToApiModels(m.AdditionalInfos),
                            HaveWidgetVersionNumber = m.HaveWidgetVersionNumber,
                            IsIncomplete = m.IsIncomplete,
                            WidgetFolderName = m.WidgetFolderName,
                            WidgetID = m.WidgetID,
                        };
                    }).ToArray(),
                };
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Reverse of the widget check mapper. Each element becomes an
        /// OnlineWidgetLibrarySingleWidgetInfo, and a null WidgetInfos stays null.
        /// </summary>
        private static SimpleOnlineWidgetLibraryDownloadWidgetInformation? mapToSoapModel(CumulatedWidgetCheckApiModel? model)
        {
            if (model != null)
            {
                return new SimpleOnlineWidgetLibraryDownloadWidgetInformation()
                {
                    AdditionalInfos = mapToSoapModels(model.AdditionalInfos),
                    DontAddNewElements = model.DontAddNewElements,
                    DownloadNewElementsMinimalOnly = model.DownloadNewElementsMinimalOnly,
                    Ignore = model.Ignore,
                    OnlyCheckForExistNoDownload = model.OnlyCheckForExistNoDownload,
                    WantSingleElementOnly = model.WantSingleElementOnly,
                    WidgetInfos = model.WidgetInfos?.Select(m =>
                    {
                        // Mirrors the forward per-widget entry over the same five properties. A
                        // new property must be added on both sides to survive a round trip.
                        return new OnlineWidgetLibrarySingleWidgetInfo()
                        {
                            AdditionalInfos = mapToSoapModels(m.AdditionalInfos),
                            HaveWidgetVersionNumber = m.HaveWidgetVersionNumber,
                            IsIncomplete = m.IsIncomplete,
                            WidgetFolderName = m.WidgetFolderName,
                            WidgetID = m.WidgetID,
                        };
                    }).ToArray(),
                };
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Maps widget results toward the API side with eight properties each. Null stays null, and
        /// the output array has the same length and order as the input.
        /// </summary>
        private static CumulatedWidgetResultApiModel[]? mapToApiModels(OnlineWidgetLibrarySingleWidgetResult[]? models)
        {
            if (models == null)
            {
                return null;
            }
            else
            {
                return models.Select(m =>
                {
                    // ContentBytes and DirectDownloadFromUrl are both copied as given. This mapper
                    // does not choose between them or check that either is set.
                    return new CumulatedWidgetResultApiModel()
                    {
                        AdditionalInfos = mapToApiModels(m.AdditionalInfos),
                        ContentBytes = m.ContentBytes,
                        ContentFolderName = m.ContentFolderName,
                        DirectDownloadFromUrl = m.DirectDownloadFromUrl,
                        IsVersionNumber = m.IsVersionNumber,
                        NotAllowedToSelectWidget = m.NotAllowedToSelectWidget,
                        WidgetID = m.WidgetID,
                        YourVersionIsUpToDate = m.YourVersionIsUpToDate,
                    };
                }).ToArray();
            }
        }

        /// <summary>
        /// Maps widget results from the API side into the application's result type. The element
        /// order is kept, so position i in the reply stays at position i.
        /// </summary>
        private static OnlineWidgetLibrarySingleWidgetResult[]? mapToSoapModels(CumulatedWidgetResultApiModel[]? models)
        {
            if (models == null)
            {
                return null;
            }
            else
            {
                return models.Select(m =>
                {
                    // Each result's own AdditionalInfos go through the key/value reverse mapper,
                    // so a null infos array on one result does not affect the others.
                    return new OnlineWidgetLibrarySingleWidgetResult()
                    {
                        AdditionalInfos = mapToSoapModels(m.AdditionalInfos),
                        ContentBytes = m.ContentBytes,
                        ContentFolderName = m.ContentFolderName,
                        DirectDownloadFromUrl = m.DirectDownloadFromUrl,
                        IsVersionNumber = m.IsVersionNumber,
                        NotAllowedToSelectWidget = m.NotAllowedToSelectWidget,
                        WidgetID = m.WidgetID,
                        YourVersionIsUpToDate = m.YourVersionIsUpToDate,
                    };
                }).ToArray();
            }
        }

        /// <summary>
        /// Maps the layout check like the widget one. Each layout entry also carries
        /// UseOnlyWhileCheckingForNewLayouts, so it copies six properties instead of five.
        /// </summary>
        private static CumulatedLayoutCheckApiModel? mapToApiModel(SimpleOnlineLayoutLibraryDownloadLayoutInformation? information)
        {
            if (information != null)
            {
                return new CumulatedLayoutCheckApiModel()
                {
                    AdditionalInfos = mapToApiModels(information.AdditionalInfos),
                    DontAddNewElements = information.DontAddNewElements,
                    DownloadNewElementsMinimalOnly = information.DownloadNewElementsMinimalOnly,
                    Ignore = information.Ignore,
                    LayoutInfos = information.LayoutInfos?.Select(m =>
                    {
                        // Copies six properties for each layout entry,
                        // UseOnlyWhileCheckingForNewLayouts among them. A null element in
                        // LayoutInfos throws here.
                        return new CumulatedLayoutInfoApiModel()
                        {
                            AdditionalInfos = mapToApiModels(m.AdditionalInfos),
                            HaveLayoutVersionNumber = m.HaveLayoutVersionNumber,
                            IsIncomplete = m.IsIncomplete,
                            LayoutFolderName = m.LayoutFolderName,
                            LayoutID = m.LayoutID,
                            UseOnlyWhileCheckingForNewLayouts = m.UseOnlyWhileCheckingForNewLayouts,
                        };
                    }).ToArray(),
                    OnlyCheckForExistNoDownload = information.OnlyCheckForExistNoDownload,
                    WantSingleElementOnly = information.WantSingleElementOnly,
                };
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Reverse of the layout check mapper. The property order in the initializer differs from
        /// the widget mappers, but since assignments are independent that has no effect.
        /// </summary>
        private static SimpleOnlineLayoutLibraryDownloadLayoutInformation? mapToSoapModel(CumulatedLayoutCheckApiModel? model)
        {
            if (model != null)
            {
                return new SimpleOnlineLayoutLibraryDownloadLayoutInformation()
                {
                    AdditionalInfos = mapToSoapModels(model.AdditionalInfos),
                    DontAddNewElements = model.DontAddNewElements,
                    DownloadNewElementsMinimalOnly = model.DownloadNewElementsMinimalOnly,
                    Ignore = model.Ignore,
                    LayoutInfos = model.LayoutInfos?.Select(m =>
                    {
                        // Builds each OnlineLayoutLibrarySingleLayoutInfo from the same six
                        // properties the forward mapper sends.
                        return new OnlineLayoutLibrarySingleLayoutInfo()
                        {
                            AdditionalInfos = mapToSoapModels(m.AdditionalInfos),
                            HaveLayoutVersionNumber = m.HaveLayoutVersionNumber,
                            IsIncomplete = m.IsIncomplete,
                            LayoutFolderName = m.LayoutFolderName,
                            LayoutID = m.LayoutID,
                            UseOnlyWhileCheckingForNewLayouts = m.UseOnlyWhileCheckingForNewLayouts,
                        };
                    }).ToArray(),
                    OnlyCheckForExistNoDownload = model.OnlyCheckForExistNoDownload,
                    WantSingleElementOnly = model.WantSingleElementOnly,
                };
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Layout results carry LayoutID and NotAllowedToSelectLayout in place of the
        /// widget-specific names; otherwise they use the same eight-property pattern as widget
        /// results.
        /// </summary>
        private static CumulatedLayoutResultApiModel[]? mapToApiModels(OnlineLayoutLibrarySingleLayoutResult[]? models)
        {
            if (models == null)
            {
                return null;
            }
            else
            {
                return models.Select(m =>
                {
                    // Example: an input of two layout results, the second with AdditionalInfos
                    // null, gives two API models in the same order, the second with
                    // AdditionalInfos null.
                    return new CumulatedLayoutResultApiModel()
                    {
                        AdditionalInfos = mapToApiModels(m.AdditionalInfos),
                        ContentBytes = m.ContentBytes,
                        ContentFolderName = m.ContentFolderName,
                        DirectDownloadFromUrl = m.DirectDownloadFromUrl,
                        IsVersionNumber = m.IsVersionNumber,
                        LayoutID = m.LayoutID,
                        NotAllowedToSelectLayout = m.NotAllowedToSelectLayout,
                        YourVersionIsUpToDate = m.YourVersionIsUpToDate,
                    };
                }).ToArray();
            }
        }

        /// <summary>
        /// Converts layout results returned by the manager into the application's result type,
        /// keeping order and length.
        /// </summary>
        private static OnlineLayoutLibrarySingleLayoutResult[]? mapToSoapModels(CumulatedLayoutResultApiModel[]? models)
        {
            if (models == null)
            {
                return null;
            }
            else
            {
                return models.Select(m =>
                {
                    // ContentFolderName, IsVersionNumber and YourVersionIsUpToDate are copied
                    // without interpretation. Any decision based on them happens outside this
                    // class.
                    return new OnlineLayoutLibrarySingleLayoutResult()
                    {
                        AdditionalInfos = mapToSoapModels(m.AdditionalInfos),
                        ContentBytes = m.ContentBytes,
                        ContentFolderName = m.ContentFolderName,
                        DirectDownloadFromUrl = m.DirectDownloadFromUrl,
                        IsVersionNumber = m.IsVersionNumber,
                        LayoutID = m.LayoutID,
                        NotAllowedToSelectLayout = m.NotAllowedToSelectLayout,
                        YourVersionIsUpToDate = m.YourVersionIsUpToDate,
                    };
                }).ToArray();
            }
        }

        /// <summary>
        /// Maps the project template check. Entries carry
        /// UseOnlyWhileCheckingForNewProjectTemplates, the same six-property shape as layouts.
        /// </summary>
        private static CumulatedProjectTemplateCheckApiModel? mapToApiModel(SimpleOnlineProjectTemplateLibraryDownloadProjectTemplateInformation? information)
        {
            if (information != null)
            {
                return new CumulatedProjectTemplateCheckApiModel()
                {
                    AdditionalInfos = mapToApiModels(information.AdditionalInfos),
                    DontAddNewElements = information.DontAddNewElements,
                    DownloadNewElementsMinimalOnly = information.DownloadNewElementsMinimalOnly,
                    Ignore = information.Ignore,
                    OnlyCheckForExistNoDownload = information.OnlyCheckForExistNoDownload,
                    ProjectTemplateInfos = information.ProjectTemplateInfos?.Select(m =>
                    {
                        // Copies six properties for each project template entry. A null element in
                        // ProjectTemplateInfos throws, while a null ProjectTemplateInfos array
                        // stays null.
                        return new CumulatedProjectTemplateInfoApiModel()
                        {
                            AdditionalInfos = mapToApiModels(m.AdditionalInfos),
                            HaveProjectTemplateVersionNumber = m.HaveProjectTemplateVersionNumber,
                            IsIncomplete = m.IsIncomplete,
                            ProjectTemplateFolderName = m.ProjectTemplateFolderName,
                            ProjectTemplateID = m.ProjectTemplateID,
                            UseOnlyWhileCheckingForNewProjectTemplates = m.UseOnlyWhileCheckingForNewProjectTemplates,
                        };
                    }).ToArray(),
                    WantSingleElementOnly = information.WantSingleElementOnly,
                };
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Reverse of the project template check mapper, building
        /// OnlineProjectTemplateLibrarySingleProjectTemplateInfo elements.
        /// </summary>
        private static SimpleOnlineProjectTemplateLibraryDownloadProjectTemplateInformation? mapToSoapModel(CumulatedProjectTemplateCheckApiModel? model)
        {
            if (model != null)
            {
                return new SimpleOnlineProjectTemplateLibraryDownloadProjectTemplateInformation()
                {
                    AdditionalInfos = mapToSoapModels(model.AdditionalInfos),
                    DontAddNewElements = model.DontAddNewElements,
                    DownloadNewElementsMinimalOnly = model.DownloadNewElementsMinimalOnly,
                    Ignore = model.Ignore,
                    OnlyCheckForExistNoDownload = model.OnlyCheckForExistNoDownload,
                    ProjectTemplateInfos = model.ProjectTemplateInfos?.Select(m =>
                    {
                        // Mirrors the forward entry mapping property for property, so a round trip
                        // keeps all six values.
                        return new OnlineProjectTemplateLibrarySingleProjectTemplateInfo()
                        {
                            AdditionalInfos = mapToSoapModels(m.AdditionalInfos),
                            HaveProjectTemplateVersionNumber = m.HaveProjectTemplateVersionNumber,
                            IsIncomplete = m.IsIncomplete,
                            ProjectTemplateFolderName = m.ProjectTemplateFolderName,
                            ProjectTemplateID = m.ProjectTemplateID,
                            UseOnlyWhileCheckingForNewProjectTemplates = m.UseOnlyWhileCheckingForNewProjectTemplates,
                        };
                    }).ToArray(),
                    WantSingleElementOnly = model.WantSingleElementOnly,
                };
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Project template results follow the eight-property result pattern, keyed by
        /// ProjectTemplateID.
        /// </summary>
        private static CumulatedProjectTemplateResultApiModel[]? mapToApiModels(OnlineProjectTemplateLibrarySingleProjectTemplateResult[]? models)
        {
            if (models == null)
            {
                return null;
            }
            else
            {
                return models.Select(m =>
                {
                    // NotAllowedToSelectProjectTemplate is copied as given, next to the content
                    // fields. No combination of these flags is checked here.
                    return new CumulatedProjectTemplateResultApiModel()
                    {
                        AdditionalInfos = mapToApiModels(m.AdditionalInfos),
                        ContentBytes = m.ContentBytes,
                        ContentFolderName = m.ContentFolderName,
                        DirectDownloadFromUrl = m.DirectDownloadFromUrl,
                        IsVersionNumber = m.IsVersionNumber,
                        NotAllowedToSelectProjectTemplate = m.NotAllowedToSelectProjectTemplate,
                        ProjectTemplateID = m.ProjectTemplateID,
                        YourVersionIsUpToDate = m.YourVersionIsUpToDate,
                    };
                }).ToArray();
            }
        }

        /// <summary>
        /// Converts project template results from the reply. Null stays null, and order and length
        /// are kept.
        /// </summary>
        private static OnlineProjectTemplateLibrarySingleProjectTemplateResult[]? mapToSoapModels(CumulatedProjectTemplateResultApiModel[]? models)
        {
            if (models == null)
            {
                return null;
            }
            else
            {
                return models.Select(m =>
                {
                    // Each element gets a new
                    // OnlineProjectTemplateLibrarySingleProjectTemplateInfo-result object, and its
                    // AdditionalInfos go through the key/value reverse mapper.
                    return new OnlineProjectTemplateLibrarySingleProjectTemplateResult()
                    {
                        AdditionalInfos = mapToSoapModels(m.AdditionalInfos),
                        ContentBytes = m.ContentBytes,
                        ContentFolderName = m.ContentFolderName,
                        DirectDownloadFromUrl = m.DirectDownloadFromUrl,
                        IsVersionNumber = m.IsVersionNumber,
                        NotAllowedToSelectProjectTemplate = m.NotAllowedToSelectProjectTemplate,
                        ProjectTemplateID = m.ProjectTemplateID,
                        YourVersionIsUpToDate = m.YourVersionIsUpToDate,
                    };
                }).ToArray();
            }
        }

        /// <summary>
        /// Maps the article group check. The type name
        /// SimpleOnlineArticleGroupLibraryDownloadLayoutInformation is used as declared. Article
        /// group entries have no UseOnlyWhileChecking flag, so each copies five properties.
        /// </summary>
        private static CumulatedArticleGroupCheckApiModel? mapToApiModel(SimpleOnlineArticleGroupLibraryDownloadLayoutInformation? information)
        {
            if (information != null)
            {
                return new CumulatedArticleGroupCheckApiModel()
                {
                    AdditionalInfos = mapToApiModels(information.AdditionalInfos),
                    ArticleGroupInfos = information.ArticleGroupInfos?.Select(m =>
                    {
                        // Copies five properties for each article group entry. A null
                        // ArticleGroupInfos stays null because of the ?. operator on the line
                        // above.
                        return new CumulatedArticleGroupInfoApiModel()
                        {
                            AdditionalInfos = mapToApiModels(m.AdditionalInfos),
                            ArticleGroupFolderName = m.ArticleGroupFolderName,
                            ArticleGroupID = m.ArticleGroupID,
                            HaveArticleGroupVersionNumber = m.HaveArticleGroupVersionNumber,
                            IsIncomplete = m.IsIncomplete,
                        };
                    }).ToArray(),
                    DontAddNewElements = information.DontAddNewElements,
                    DownloadNewElementsMinimalOnly = information.DownloadNewElementsMinimalOnly,
                    Ignore = information.Ignore,
                    OnlyCheckForExistNoDownload = information.OnlyCheckForExistNoDownload,
                    WantSingleElementOnly = information.WantSingleElementOnly,
                };
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Reverse of the article group check mapper, producing
        /// OnlineArticleGroupLibrarySingleArticleGroupInfo elements.
        /// </summary>
        private static SimpleOnlineArticleGroupLibraryDownloadLayoutInformation? mapToSoapModel(CumulatedArticleGroupCheckApiModel? model)
        {
            if (model != null)
            {
                return new SimpleOnlineArticleGroupLibraryDownloadLayoutInformation()
                {
                    AdditionalInfos = mapToSoapModels(model.AdditionalInfos),
                    ArticleGroupInfos = model.ArticleGroupInfos?.Select(m =>
                    {
                        // Same five properties as the forward entry mapping. Keep the two in step
                        // when either model changes.
                        return new OnlineArticleGroupLibrarySingleArticleGroupInfo()
                        {
                            AdditionalInfos = mapToSoapModels(m.AdditionalInfos),
                            ArticleGroupFolderName = m.ArticleGroupFolderName,
                            ArticleGroupID = m.ArticleGroupID,
                            HaveArticleGroupVersionNumber = m.HaveArticleGroupVersionNumber,
                            IsIncomplete = m.IsIncomplete,
                        };
                    }).ToArray(),
                    DontAddNewElements = model.DontAddNewElements,
                    DownloadNewElementsMinimalOnly = model.DownloadNewElementsMinimalOnly,
                    Ignore = model.Ignore,
                    OnlyCheckForExistNoDownload = model.OnlyCheckForExistNoDownload,
                    WantSingleElementOnly = model.WantSingleElementOnly,
                };
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Article group results use the eight-property result pattern, keyed by ArticleGroupID.
        /// </summary>
        private static CumulatedArticleGroupResultApiModel[]? mapToApiModels(OnlineArticleGroupLibrarySingleArticleGroupResult[]? models)
        {
            if (models == null)
            {
                return null;
            }
            else
            {
                return models.Select(m =>
                {
                    // NotAllowedToSelectArticleGroup and YourVersionIsUpToDate pass through
                    // unchanged, and their combinations are not validated.
                    return new CumulatedArticleGroupResultApiModel()
                    {
                        AdditionalInfos = mapToApiModels(m.AdditionalInfos),
                        ArticleGroupID = m.ArticleGroupID,
                        ContentBytes = m.ContentBytes,
                        ContentFolderName = m.ContentFolderName,
                        DirectDownloadFromUrl = m.DirectDownloadFromUrl,
                        IsVersionNumber = m.IsVersionNumber,
                        NotAllowedToSelectArticleGroup = m.NotAllowedToSelectArticleGroup,
                        YourVersionIsUpToDate = m.YourVersionIsUpToDate,
                    };
                }).ToArray();
            }
        }

        /// <summary>
        /// Converts article group results from the reply, keeping null, order and length.
        /// </summary>
        private static OnlineArticleGroupLibrarySingleArticleGroupResult[]? mapToSoapModels(CumulatedArticleGroupResultApiModel[]? models)
        {
            if (models == null)
            {
                return null;
            }
            else
            {
                return models.Select(m =>
                {
                    // Each result's AdditionalInfos are mapped on their own, so results never
                    // share an infos array.
                    return new OnlineArticleGroupLibrarySingleArticleGroupResult()
                    {
                        AdditionalInfos = mapToSoapModels(m.AdditionalInfos),
                        ArticleGroupID = m.ArticleGroupID,
                        ContentBytes = m.ContentBytes,
                        ContentFolderName = m.ContentFolderName,
                        DirectDownloadFromUrl = m.DirectDownloadFromUrl,
                        IsVersionNumber = m.IsVersionNumber,
                        NotAllowedToSelectArticleGroup = m.NotAllowedToSelectArticleGroup,
                        YourVersionIsUpToDate = m.YourVersionIsUpToDate,
                    };
                }).ToArray();
            }
        }

        /// <summary>
        /// Maps the packaging generic folder check, the only kind with two levels of nesting: each
        /// folder entry holds its own FileInfos array. Example: one folder with FileInfos [x.txt,
        /// y.txt] gives one CumulatedPackagingGenericFolderInfoApiModel with two file models in
        /// that order.
        /// </summary>
        private static CumulatedPackagingGenericFolderCheckApiModel? mapToApiModel(SimpleOnlinePackagingGenericFolderLibraryDownloadLayoutInformation? information)
        {
            if (information != null)
            {
                return new CumulatedPackagingGenericFolderCheckApiModel()
                {
                    AdditionalInfos = mapToApiModels(information.AdditionalInfos),
                    DontAddNewElements = information.DontAddNewElements,
                    DownloadNewElementsMinimalOnly = information.DownloadNewElementsMinimalOnly,
                    Ignore = information.Ignore,
                    OnlyCheckForExistNoDownload = information.OnlyCheckForExistNoDownload,
                    PackagingGenericFolderInfos = information.PackagingGenericFolderInfos?.Select(m =>
                    {
                        // Folder entries use HaveVersionNumber and RelativeContentFolderName
                        // instead of a kind-specific folder name and version flag.
                        return new CumulatedPackagingGenericFolderInfoApiModel()
                        {
                            AdditionalInfos = mapToApiModels(m.AdditionalInfos),
                            FileInfos = m.FileInfos?.Select(n =>
                            {
                                // Copies four file properties: FileLastModified, FileName,
                                // FileSize and RelativeFolderPath, with no conversion of the time
                                // or size values.
                                return new CumulatedGenericFolderFileInfoApiModel()
                                {
                                    FileLastModified = n.FileLastModified,
                                    FileName = n.FileName,
                                    FileSize = n.FileSize,
                                    RelativeFolderPath = n.RelativeFolderPath,
                                };
                            }).ToArray(),
                            HaveVersionNumber = m.HaveVersionNumber,
                            PackagingGenericFolderID = m.PackagingGenericFolderID,
                            RelativeContentFolderName = m.RelativeContentFolderName,
                        };
                    }).ToArray(),
                    WantSingleElementOnly = information.WantSingleElementOnly,
                };
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Reverse of the packaging check mapper, with the same two-level null handling for folder
        /// entries and file entries.
        /// </summary>
        private static SimpleOnlinePackagingGenericFolderLibraryDownloadLayoutInformation? mapToSoapModel(CumulatedPackagingGenericFolderCheckApiModel? model)
        {
            if (model != null)
            {
                return new SimpleOnlinePackagingGenericFolderLibraryDownloadLayoutInformation()
                {
                    AdditionalInfos = mapToSoapModels(model.AdditionalInfos),
                    DontAddNewElements = model.DontAddNewElements,
                    DownloadNewElementsMinimalOnly = model.DownloadNewElementsMinimalOnly,
                    Ignore = model.Ignore,
                    OnlyCheckForExistNoDownload = model.OnlyCheckForExistNoDownload,
                    PackagingGenericFolderInfos = model.PackagingGenericFolderInfos?.Select(m =>
                    {
                        // Each folder entry becomes an
                        // OnlinePackagingGenericFolderLibrarySinglePackagingGenericFolderInfo,
                        // with its files mapped by the inner lambda.
                        return new OnlinePackagingGenericFolderLibrarySinglePackagingGenericFolderInfo()
                        {
                            AdditionalInfos = mapToSoapModels(m.AdditionalInfos),
                            FileInfos = m.FileInfos?.Select(n =>
                            {
                                // Builds each GenericFolderInfoSingleFileInfo from the same four
                                // properties the forward mapper sends.
                                return new GenericFolderInfoSingleFileInfo()
                                {
                                    FileLastModified = n.FileLastModified,
                                    FileName = n.FileName,
                                    FileSize = n.FileSize,
                                    RelativeFolderPath = n.RelativeFolderPath,
                                };
                            }).ToArray(),
                            HaveVersionNumber = m.HaveVersionNumber,
                            PackagingGenericFolderID = m.PackagingGenericFolderID,
                            RelativeContentFolderName = m.RelativeContentFolderName,
                        };
                    }).ToArray(),
                    WantSingleElementOnly = model.WantSingleElementOnly,
                };
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Packaging results carry DeleteDestinationContentBeforeCopyingNew and
        /// RelativeContentFolderName, and have no ContentFolderName or NotAllowedToSelect flag
        /// unlike the other result kinds.
        /// </summary>
        private static CumulatedPackagingGenericFolderResultApiModel[]? mapToApiModels(OnlinePackagingGenericFolderLibrarySinglePackagingGenericFolderResult[]? models)
        {
            if (models == null)
            {
                return null;
            }
            else
            {
                return models.Select(m =>
                {
                    // DeleteDestinationContentBeforeCopyingNew is only copied here. Nothing in
                    // this class reads or acts on it.
                    return new CumulatedPackagingGenericFolderResultApiModel()
                    {
                        AdditionalInfos = mapToApiModels(m.AdditionalInfos),
                        ContentBytes = m.ContentBytes,
                        DeleteDestinationContentBeforeCopyingNew = m.DeleteDestinationContentBeforeCopyingNew,
                        DirectDownloadFromUrl = m.DirectDownloadFromUrl,
                        IsVersionNumber = m.IsVersionNumber,
                        PackagingGenericFolderID = m.PackagingGenericFolderID,
                        RelativeContentFolderName = m.RelativeContentFolderName,
                        YourVersionIsUpToDate = m.YourVersionIsUpToDate,
                    };
                }).ToArray();
            }
        }

        /// <summary>
        /// Converts packaging generic folder results from the reply, keeping null, order and
        /// length.
        /// </summary>
        private static OnlinePackagingGenericFolderLibrarySinglePackagingGenericFolderResult[]? mapToSoapModels(CumulatedPackagingGenericFolderResultApiModel[]? models)
        {
            if (models == null)
            {
                return null;
            }
            else
            {
                return models.Select(m =>
                {
                    // Copies the same eight properties as the forward result mapper, so both
                    // directions stay symmetric.
                    return new OnlinePackagingGenericFolderLibrarySinglePackagingGenericFolderResult()
                    {
                        AdditionalInfos = mapToSoapModels(m.AdditionalInfos),
                        ContentBytes = m.ContentBytes,
                        DeleteDestinationContentBeforeCopyingNew = m.DeleteDestinationContentBeforeCopyingNew,
                        DirectDownloadFromUrl = m.DirectDownloadFromUrl,
                        IsVersionNumber = m.IsVersionNumber,
                        PackagingGenericFolderID = m.PackagingGenericFolderID,
                        RelativeContentFolderName = m.RelativeContentFolderName,
                        YourVersionIsUpToDate = m.YourVersionIsUpToDate,
                    };
                }).ToArray();
            }
        }

        /// <summary>
        /// Called once per CheckDownloadUpdatesAsync. The manager is neither stored nor reused, so
        /// each check gets freshly built server information.
        /// </summary>
        private static CumulatedComponentsRestApiManager createManager()
        {
            return new CumulatedComponentsRestApiManager(createServerInformation());
        }

        private static ServerInformation createServerInformation()
        {
            // Only Proxy and LoggingSink are set. Any other ServerInformation members keep
            // whatever defaults that type gives them.
            return new ServerInformation()
            {
                Proxy = WebServiceManager.Current.WebProxy,
                LoggingSink = new LoggingSink(),
            };
        }

        /// <summary>
        /// Adapts the accessor's logging interface to System.Diagnostics.Trace. Output goes to
        /// whatever trace listeners the process has configured, and nothing is written if none are.
        /// </summary>
        private sealed class LoggingSink : ISimpleLoggingSink
        {
            public void LogInfo(string message)
            {
                // Informational messages become Trace information events.
                Trace.TraceInformation(message);
            }

            public void LogWarn(string message)
            {
                // Warnings become Trace warning events, so listeners filtering by level can
                // separate them from informational and error messages.
                Trace.TraceWarning(message);
            }

            public void LogError(string message)
            {
                // Errors become Trace error events. Logging here does not throw or stop the check;
                // the manager decides how to proceed.
                Trace.TraceError(message);
            }
        }
    }
}
