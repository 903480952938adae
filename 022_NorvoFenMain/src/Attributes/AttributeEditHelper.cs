/*
 * Opens a modal editor for a named attribute, looked up on a page when a positive page ID is given
 * and project-wide otherwise, and saves the result. EditAttribute finds or creates the attribute
 * and edits a clone of an existing one, so a cancelled dialog leaves it untouched. On confirm it
 * uses HaveSameEditingValues to decide whether anything changed, copies the values back, stores
 * them and calls UpdateDependencies to mark pages dirty. An attribute inherited from another page
 * or from a template is saved as a new attribute on the context page, with template ones copied
 * through CopyGlobalAttributeToWebProjectFromWidgets.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Blazored.Modal.Services;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Attributes.SimpleEditing;
using NorvoFen.RuntimeBusinessLogic.Webbing.Attributes;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Dependencies;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.Main.Attributes
{
	internal static partial class AttributeEditHelper
	{
		public static async Task<bool> EditAttribute(this IModalService modal, string attributeName, int contextPageID)
		{
			if (string.IsNullOrEmpty(attributeName))
			{
				throw new ArgumentNullException(nameof(attributeName));
			}

			var webProject = AppHost.MainHost.Instance.Project;
			// A page ID of zero or less means no page context, so both lookup and creation fall
			// back to the project.
			var page = contextPageID <= 0 ? null : webProject.PageManager.GetPageByID(contextPageID);

			var attributeManager = webProject.AttributeManager;
			var attribute = page == null ? attributeManager.GetAttributeByName(attributeName) : attributeManager.GetAttributeByName(page, attributeName);

			WebAttribute copyAttribute;
			bool isNew;
			bool isEntailedAttribute;
			if (attribute == null)
			{
				// For a new attribute, copyAttribute is the same instance, so a comparison would
				// find no change; isNew forces the save instead.
				attribute = page == null ? new WebAttribute(webProject) : new WebAttribute(page);
				attribute.Name = attributeName;
				attribute.Entail = true;
				attribute.CategoryName = WebAttribute.StandardCategoryName;
				copyAttribute = attribute;
				isNew = true;
				isEntailedAttribute = false;
			}
			else
			{
				copyAttribute = (WebAttribute)attribute.Clone(RuntimeBusinessLogic.Rendering.Flavoring.StoreInformation.All);
				isNew = false;
				// && binds tighter than ||, so this reads as (page context and a different owning
				// page) or a template attribute; e.g. contextPageID 5 with PageID 3 is entailed,
				// while contextPageID 0 is entailed only for a template attribute.
				isEntailedAttribute = contextPageID > 0 && attribute.PageID != contextPageID || attribute.IsTemplateAttribute;
			}

			var info = new AttributeEditSimpleComponentInformation()
			{
				Attribute = copyAttribute,
				ForbiddenNames = new List<string>(),
				AllowNameChange = false,
				AssociatedPage = page,
				IsEntailedAttribute = isEntailedAttribute,
				AllowMore = false
			};

			var result = await AttributeEditSimpleComponentHelper.ShowAttributeEditSimpleComponentIntelli(modal, info);

			if (result != null)
			{
				// HaveSameEditingValues does not compare field style, so the dialog's
				// HasFieldStyleChanged flag is checked separately.
				if (isNew || !HaveSameEditingValues(copyAttribute, attribute) || result.HasFieldStyleChanged)
				{
					attribute.CopyFrom(copyAttribute);

					if (isEntailedAttribute)
					{
						if (copyAttribute.IsTemplateAttribute)
						{
							attribute = CopyGlobalAttributeToWebProjectFromWidgets(attribute, AppHost.MainHost.Instance.Project);
						}
						else
						{
							// Resetting the ID and unique value gives the edited attribute its own
							// identity before it is moved to the context page.
							attribute.ResetID();
							attribute.ResetUnique();
						}
						attribute.PageID = contextPageID;
					}

					attribute.Store();
					// A null page marks every page dirty; otherwise only the page and its subtree
					// are marked.
					UpdateDependencies(page);
					return true;

				}

				return false;
			}

			return false;
		}

		/// <summary>
		/// Two nulls count as equal and a single null as different; otherwise only Value, Name,
		/// UIName, Entail, IsTemplateAttribute and CategoryName are compared.
		/// </summary>
		internal static bool HaveSameEditingValues(WebAttribute attribute1, WebAttribute attribute2)
		{
			if (attribute1 == null && attribute2 == null)
			{
				return true;
			}

			if (attribute1 == null || attribute2 == null)
			{
				return false;
			}

			return
				attribute1.Value == attribute2.Value &&
				attribute1.Name == attribute2.Name &&
				attribute1.UIName == attribute2.UIName &&
				attribute1.Entail == attribute2.Entail &&
				attribute1.IsTemplateAttribute == attribute2.IsTemplateAttribute &&
				attribute1.CategoryName == attribute2.CategoryName;
		}


		internal static WebAttribute CopyGlobalAttributeToWebProjectFromWidgets(WebAttribute attribute, WebProject webProject)
		{
			// Only template attributes are accepted; any other attribute throws.
			if (!attribute.IsTemplateAttribute)
			{
				throw new ArgumentException();
			}

			var newAttribute = new WebAttribute(webProject);

			newAttribute.CopyFrom(attribute);
			// After the values are copied, the new attribute is moved to the target project, given
			// a fresh ID and unique value, and cleared of its template flag, so it is stored as an
			// ordinary project attribute.
			newAttribute.ChangeWebProject(webProject);
			newAttribute.ResetID();
			newAttribute.ResetUnique();
			newAttribute.IsTemplateAttribute = false;

			return newAttribute;
		}

		public static void UpdateDependencies(WebPage? page)
		{
			if (page == null)
			{
				AppHost.MainHost.Instance.Project.DependencyManager.SetAllPagesDirty("Attribut wurde geändert.", PageSetDirtyMode.DirtyWidgets | PageSetDirtyMode.DirtyAttributes | PageSetDirtyMode.DirtyResources);
			}
			else
			{
				AppHost.MainHost.Instance.Project.DependencyManager.SetPageDirty(page, RuntimeBusinessLogic.Rendering.Flavoring.StoreInformation.All, "Attribut wurde geändert.", WebDependencyManager.MenuCacheRelevance.Normal);
				AppHost.MainHost.Instance.Project.DependencyManager.SetSubtreeDirty(page, RuntimeBusinessLogic.Rendering.Flavoring.StoreInformation.All, "Attribut wurde geändert.");
			}
		}
	}
}
