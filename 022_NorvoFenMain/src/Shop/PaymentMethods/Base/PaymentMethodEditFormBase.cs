namespace NorvoFen.Main.Shop.PaymentMethods.Base
{
    using ExtendedControls.Core.Skinning.CustomForm;
    using RuntimeBusinessLogic.Shop.Models.Primary;

    /// <summary>
    /// Base for payment method dialogs; callers create one and call Initialize with the model
    /// before showing it.
    /// </summary>
    public class PaymentMethodEditFormBase : DevExpressXtraFormBase
    {
        /// <summary>
        /// Initializes form.
        /// </summary>
        /// <param name="model">Model object.</param>
        public void Initialize(ShopPaymentMethodModel model)
        {
            // Model must be assigned before DoInitialize, since overrides read it there.
            Model = model;
            DoInitialize();
        }

        /// <summary>
        /// Gets entity.
        /// </summary>
        public ShopPaymentMethodModel Model { get; private set; }

        /// <summary>
        /// Performs final initializing.
        /// </summary>
        public virtual void DoInitialize()
        {
        }
    }
}
