/*
 * Makes the grid show a drop-down limited to a fixed list of names. The names come from the layout
 * configuration item that the edited property is tied to by its unique-ID attribute.
 * context.Instance must be a BaseLayoutConfigurationDesignerGridProvider.
 */
using System.ComponentModel;
using JetBrains.Annotations;
using NorvoFen.Main.AppHost;

namespace NorvoFen.Main.Layout.LayoutDesigner.Main.Editors.SingleEditors
{
	public class ProducerListConverter : TypeConverter
	{
		#region Public methods
		public override bool GetStandardValuesExclusive(
			[CanBeNull] ITypeDescriptorContext context)
		{
			return true; // disable edit control
		}

		public override bool GetStandardValuesSupported(
			[CanBeNull] ITypeDescriptorContext context)
		{
			return true; // enable drop down
		}

		/// <include file="..\..\..\..\..\Global.xml" path="Global/Content/Member[@name='ExceptionsDocumented']/*" />
		public override StandardValuesCollection GetStandardValues(
			[CanBeNull] ITypeDescriptorContext context)
		{
			RuntimeBusinessLogic.Layouts.Configuration.BaseLayoutConfigurationDesignerGridProvider designerGridProvider = (RuntimeBusinessLogic.Layouts.Configuration.BaseLayoutConfigurationDesignerGridProvider)context.Instance;
			// A missing property descriptor is replaced by an empty attribute collection before
			// the attribute lookup.
			RuntimeBusinessLogic.Layouts.Configuration.LayoutConfigurationItemUniqueIDAttribute a = RuntimeBusinessLogic.Layouts.Configuration.LayoutConfigurationItemUniqueIDAttribute.GetAttribute(context.PropertyDescriptor?.Attributes ?? new AttributeCollection([]));
			RuntimeBusinessLogic.Layouts.Configuration.LayoutConfigurationItem configItem = designerGridProvider.GetItemByUniqueID(a.UniqueID);

			// When no configuration item matches the unique ID, the drop-down is empty.
			StandardValuesCollection result = configItem == null ? new StandardValuesCollection(new string[0])
				: new StandardValuesCollection(configItem.ListEntryNames);

			return result;
		}
		#endregion
	}
}
