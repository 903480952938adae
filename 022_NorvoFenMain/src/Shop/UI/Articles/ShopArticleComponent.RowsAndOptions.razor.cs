/*
 * Holds per-instance state for the article editor component: the image and variant edit rows, a
 * generated element id, a lookup against the selected base-price unit, and the option records for
 * legal entity and VAT choices.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorvoFen.Main.Shop.UI.Common;
using NorvoFen.RuntimeBusinessLogic.Shop.Grundpreis;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using Zeta.VoyagerLibrary.Core.Common;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.Backend.Definitions;
using ZetaShortPaths;
using static NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary.ShopArticleModel;
using Microsoft.AspNetCore.Components.Forms;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Projections;
using NorvoFen.Main.UI.Modals;
using NorvoFen.Main.Shop.UI.Validation;
using Zeta.VoyagerLibrary.Core.Tools;
using Zeta.VoyagerLibrary.Core.WinForms;
using Microsoft.JSInterop;
using Blazored.Modal.Services;
using NorvoFen.Main.Shop.uiLayout;
using CurrieTechnologies.Razor.SweetAlert2;
using NorvoFen.Main.UI.Tags;
using NorvoFen.BackendRuntime;
using NorvoFen.Main.Shop.UI.Articles;
using Blazored.Modal;

namespace NorvoFen.Main.Shop.UI.Articles
{
    public sealed partial class ShopArticleComponent : RalvenorComponentBase, IAsyncDisposable
    {
        private List<ShopArticleImageEditRow> images = new();
        private List<ShopArticleVariantEditRow> variants = new();

        /// <summary>
        /// Class name plus a GUID in "N" format (32 hex digits, no hyphens) makes the id distinct
        /// for every component instance.
        /// </summary>
        private readonly string sweetAlertTargetElementId =
            $"{nameof(ShopArticleComponent)}-{Guid.NewGuid():N}";



        /// <summary>
        /// True when any unit in the group matches editModel.GrundpreisMasseinheitUnit via
        /// EqualsNoCase; a group with no units yields false.
        /// </summary>
        private bool UnitGroupContainsSelectedUnit(ShopGrundpreisUnitGroup item) => item.Units.Any(unit => unit.Unit.EqualsNoCase(editModel.GrundpreisMasseinheitUnit));


        /// <summary>
        /// Value is nullable, so an option can carry no value at all, unlike VatFactorOption.
        /// </summary>
        private sealed record LegalEntityOption(string Name, int? Value);
        private sealed record VatFactorOption(string Name, int Value);
    }
}
