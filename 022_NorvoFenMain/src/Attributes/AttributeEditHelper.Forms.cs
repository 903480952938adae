using System.Collections.Generic;
using System.Windows.Forms;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Attributes.FullEditing;
using NorvoFen.Main.Attributes.SimpleEditing;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Attributes;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

namespace NorvoFen.Main.Attributes
{
	internal static partial class AttributeEditHelper
	{
		/// <summary>
		/// The simple dialog edits an attribute whose value is plain text (no field chosen, or a
		/// single-line text box); any other field gets the full dialog.
		/// </summary>
		public static bool WantUseSimpleAttributeEditor(WebAttribute attribute)
		{
			var field = attribute?.FieldStyle.GetInnermostDefinitionAllFlatForAttributes();
			return field == null || field.FieldType == StyleFieldType.TextBoxSingleLine;
		}

		/// <summary>
		/// Shows the simple or the full attribute dialog (see <see cref="WantUseSimpleAttributeEditor"/>)
		/// for the attribute, which the dialog changes on OK. True on OK; <paramref name="toggleEntailed"/>
		/// then tells whether the dialog changed what the compared values leave out: whether the
		/// attribute holds for the sub-pages, or its field.
		/// </summary>
		public static bool CoreEditAttribute(
			WebAttribute attribute, List<string> forbiddenNames, bool allowNameChange, WebPage elementToEdit, bool isEntailedAttribute,
			out bool toggleEntailed, bool allowMore)
		{
			var entailBefore = attribute.Entail;
			using IAttributeEditForm form = WantUseSimpleAttributeEditor(attribute) ? new SimpleAttributeEditForm() : new AttributeEditForm();
			form.Initialize(attribute, forbiddenNames, allowNameChange, elementToEdit, isEntailedAttribute, allowMore);
			if (form.ShowDialog(MainHost.GetIntelligentActiveForm()) != DialogResult.OK)
			{
				toggleEntailed = false;
				return false;
			}

			toggleEntailed = attribute.Entail != entailBefore || form.HasFieldStyleChanged;
			return true;
		}
	}
}
