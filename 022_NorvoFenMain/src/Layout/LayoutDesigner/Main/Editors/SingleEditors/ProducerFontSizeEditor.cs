/*
 * Shows a FontSizeSelectionControl as a drop-down under the grid cell, seeded with the current
 * value as text, and returns the control's Value. Without an IWindowsFormsEditorService from the
 * provider, the value is returned unchanged.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using JetBrains.Annotations;
using Zeta.VoyagerLibrary.Core.Common;

namespace NorvoFen.Main.Layout.LayoutDesigner.Main.Editors.SingleEditors;

public class ProducerFontSizeEditor : UITypeEditorBase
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
		object result = value;
		_editService = provider?.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;

		if (_editService != null)
		{
			FontSizeSelectionControl control = new()
			{
				Value = ConvertHelper.ToString(value)
			};

			// DropDownControl blocks until the drop-down closes, so control.Value is read after
			// the user has chosen.
			_editService.DropDownControl(control);
			result = control.Value;
		}

		return result;
	}

	public override UITypeEditorEditStyle GetEditStyle(
		[CanBeNull] ITypeDescriptorContext context)
	{
		return UITypeEditorEditStyle.DropDown;
	}
	#endregion
}
