/*
 * Bundles the inputs for a shop validation run: the shop context, a cancellation handle, whether
 * it runs during a build, and an action context.
 */
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using Zeta.VoyagerLibrary.Core.Common.IO;

namespace NorvoFen.Main.Shop.Validation;

public sealed class ShopValidationInformation
{
    public ShopContext Context { get; set; }
    public Cancelable Cancelable { get; set; }
    public bool DuringBuild { get; set; }
    public ShopValidationActionContext ActionContext { get; set; }
}
