/*
 * Lets a user replace the logo image of a web project's layout variant through a modal form,
 * working on temporary copies of the layout and variant. The logo item is found by its unique ID,
 * and its additional properties supply the width and height IDs and the minimum and maximum sizes.
 * The item's current variant value seeds the form. On OK, the new image is written, the variant is
 * stored and the working copies are copied back. If a normal user may not edit the variant, an
 * automatic variant is recorded first, and the project settings are pointed at its folder on save.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Zeta.VoyagerLibrary.Core.Common;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.Main.Layout.DeveloperMode.Helper;
using NorvoFen.Main.Layout.LayoutDesigner.Main.FormControllers;
using NorvoFen.Main.Project.Configuration;
using NorvoFen.RuntimeBusinessLogic.Layouts.Configuration;
using NorvoFen.RuntimeBusinessLogic.Layouts.Tools;
using NorvoFen.RuntimeBusinessLogic.Layouts.Variants;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;


namespace NorvoFen.Main.Layout.LayoutDesigner.Main.Helper
{
	internal static class LayoutDesignerLogoEditController
	{
		public static bool EditWebProjectLogoNew(WebProject project, out bool wantSettings, string logoUniqueID)
		{
			// Empty IDs are rejected with the same exception as null.
			if (string.IsNullOrEmpty(logoUniqueID))
				{
					throw new ArgumentNullException("logoUniqueID");
				}
			// The four using scopes are disposed in reverse order on every exit path, including
			// returns and exceptions.
			using (UICommandRoutingIdlePauser uiCommandRoutingIdlePauser = new UICommandRoutingIdlePauser())
				{
					using (DeveloperModePauser developerModePauser = new DeveloperModePauser())
						{
							using (LayoutEditingTemporaryContext layoutEditingTemporaryContext = new LayoutEditingTemporaryContext(project, WebProjectLayoutAndVariantExtensions.GetLayout(project, false), WebProjectLayoutAndVariantExtensions.GetVariant(project, true)))
								{
									using (EditWebProjectLogoForm editLogoForm = new EditWebProjectLogoForm())
										{
											// Create has to run before any WorkingCopyOf value is
											// read below.
											layoutEditingTemporaryContext.Create();
											System.IO.DirectoryInfo info = null;
											// When a normal user may not edit the working variant,
											// a new automatic variant is recorded in the context's
											// temporary folder and loaded, so the edit goes there.
											// Otherwise info stays null.
											if (!layoutEditingTemporaryContext.WorkingCopyOfVariant.Value.CanNormalUserEdit(layoutEditingTemporaryContext.WorkingCopyOfLayout.Value))
												{
													info = LayoutVariantController.RecordAutomaticVariant(layoutEditingTemporaryContext.WorkingCopyOfLayout.Value, layoutEditingTemporaryContext.WorkingCopyOfVariant.Value, layoutEditingTemporaryContext.AutomaticVariantTemporaryFolderPath);
													layoutEditingTemporaryContext.WorkingCopyOfVariant.Value.Load(info);
												}
											LayoutConfigurationItem logoItem = LayoutReadWriteImageHelper.DetectItem(layoutEditingTemporaryContext.WorkingCopyOfLayout.Value, logoUniqueID, true);
											string widthUniqueID = logoItem.GetAdditionalPropertyByName("widthUniqueID");
											string heightUniqueID = logoItem.GetAdditionalPropertyByName("heightUniqueID");
											System.Drawing.Size minSize = new System.Drawing.Size(ConvertHelper.ToInt32(logoItem.GetAdditionalPropertyByName("minWidth")), ConvertHelper.ToInt32(logoItem.GetAdditionalPropertyByName("minHeight")));
											System.Drawing.Size maxSize = new System.Drawing.Size(ConvertHelper.ToInt32(logoItem.GetAdditionalPropertyByName("maxWidth")), ConvertHelper.ToInt32(logoItem.GetAdditionalPropertyByName("maxHeight")));
											// Both IDs must be non-empty, or the edit aborts
											// before the form is initialized.
											if (string.IsNullOrEmpty(widthUniqueID) || string.IsNullOrEmpty(heightUniqueID))
												{
													throw new NorvoFen.Main.App.ZpMainException(NorvoFen.Main.Properties.Resources.ProducerLogoEditor_EditValue_SpecifyAttributes);
												}
											LayoutVariantGetValueInfo imageAsBase64GetValueInfo = new LayoutVariantGetValueInfo
												{
													ItemUniqueID = logoItem.UniqueID,
													Layout = layoutEditingTemporaryContext.WorkingCopyOfLayout.Value
												};
											LayoutVariantValue imageAsBase64Value = layoutEditingTemporaryContext.WorkingCopyOfVariant.Value.GetValue(imageAsBase64GetValueInfo);
											// The item's variant value holds the current image and
											// is handed to the form as its starting URL.
											string currentUrl = imageAsBase64Value.Value;
											// If Initialize returns false, the edit ends without
											// showing the form and nothing is stored.
											if (!editLogoForm.Initialize(layoutEditingTemporaryContext.WorkingCopyOfLayout.Value, layoutEditingTemporaryContext.WorkingCopyOfVariant.Value, currentUrl, widthUniqueID, heightUniqueID, minSize, maxSize, logoItem))
												{
													wantSettings = false;
													return false;
												}
											if (editLogoForm.ShowDialog(System.Windows.Forms.Form.ActiveForm) == DialogResult.OK)
												{
													imageAsBase64Value.Value = editLogoForm.ImageUrl;
													// Editability is checked again before Store, so a
													// variant that is still not editable throws instead
													// of being saved.
													layoutEditingTemporaryContext.WorkingCopyOfVariant.Value.CheckThrowCanNormalUserEdit(layoutEditingTemporaryContext.WorkingCopyOfLayout.Value);
													layoutEditingTemporaryContext.WorkingCopyOfVariant.Value.Store();
													// The project's variant folder changes only when an
													// automatic variant was recorded above.
													if (info != null)
														{
															project.SettingsLayout.VariantFolderName = info.Name;
															project.SettingsLayout.Store();
														}
													wantSettings = editLogoForm.WantSettings;
													// CopyBack runs only after a successful store, so an
													// exception above leaves the working copies
													// uncopied.
													layoutEditingTemporaryContext.CopyBack();
													return true;
												}
											// Cancel and every other dialog result end here
											// without storing.
											wantSettings = false;
											return false;
										}
								}
						}
				}
		}
	}
}
