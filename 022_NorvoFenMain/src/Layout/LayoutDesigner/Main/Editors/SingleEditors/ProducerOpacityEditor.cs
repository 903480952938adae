/*
 * Shows an OpacitySelectionControl as a drop-down and returns the control's Value when it closes.
 * The control is initialised with the current value and with the minimum and maximum of the layout
 * configuration item behind the property. Without an editor service the value is returned
 * unchanged.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Globalization;
using System.Windows.Forms.Design;
using JetBrains.Annotations;
using NorvoFen.RuntimeBusinessLogic.Layouts.Configuration;
using Zeta.VoyagerLibrary.Core.Common;

namespace NorvoFen.Main.Layout.LayoutDesigner.Main.Editors.SingleEditors;

public class ProducerOpacityEditor : UITypeEditorBase
{
	#region Private fields
	private IWindowsFormsEditorService _editService;
	#endregion

	#region Public methods
	public override object EditValue(
		[CanBeNull] ITypeDescriptorContext context,
		[CanBeNull] IServiceProvider provider,
		[CanBeNull] object value)
	{
		_editService = provider?.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;

		if (_editService != null)
		{
			// Unlike the converter, this looks the item up in the Category of a
			// LayoutConfigurationCategoryDesignerGridProvider.
			LayoutConfigurationCategoryDesignerGridProvider layoutConfigurationCategoryDesignerGridProvider = (LayoutConfigurationCategoryDesignerGridProvider)context?.Instance;
			LayoutConfigurationItemUniqueIDAttribute a = LayoutConfigurationItemUniqueIDAttribute.GetAttribute(context?.PropertyDescriptor?.Attributes);
			LayoutConfigurationItem b = layoutConfigurationCategoryDesignerGridProvider?.Category?.GetItemByUniqueID(a.UniqueID);
			OpacitySelectionControl control = new();
			// Limits are passed as invariant-culture strings, with 0 and 100 given as defaults. A
			// missing item passes null through the null-conditional chain.
			control.Initialize(ConvertHelper.ToString(value),
				ConvertHelper.ToInt32(
					b?.MinValue.TrimEnd('%'), 0).ToString(CultureInfo.InvariantCulture),
						ConvertHelper.ToInt32(
							b?.MaxValue.TrimEnd('%'), 100).ToString(CultureInfo.InvariantCulture));

			_editService.DropDownControl(control);
			value = control.Value;
		}

		return value;
	}

	/// <include file="..\..\..\..\..\Global.xml" path="Global/Content/Member[@name='ExceptionsDocumented']/*" />
	public override UITypeEditorEditStyle GetEditStyle(
		[CanBeNull] ITypeDescriptorContext context)
	{
		return UITypeEditorEditStyle.DropDown;
	}
	#endregion
}
