using System.Globalization;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;

namespace NorvoFen.Main.Layout.LayoutDesigner.Main.Editors.SingleEditors
{
	/// <summary>
	/// The drop-down of <see cref="ProducerOpacityEditor"/>: a slider between the item's lowest and highest
	/// percentage; <see cref="Value"/> is the choice as "80%".
	/// </summary>
	public class OpacitySelectionControl : DevExpressXtraUserControlBase
	{
		private readonly TrackBar _trackBar = new() { Dock = DockStyle.Fill, TickFrequency = 10 };

		public OpacitySelectionControl()
		{
			Height = 45;
			Controls.Add(_trackBar);
		}

		public string Value => _trackBar.Value.ToString(CultureInfo.InvariantCulture) + "%";

		/// <summary>Sets the range and the start value ("80%" or "80"); a value that is no number starts at the highest.</summary>
		public void Initialize(string value, string minValue, string maxValue)
		{
			_trackBar.Minimum = int.Parse(minValue, CultureInfo.InvariantCulture);
			_trackBar.Maximum = int.Parse(maxValue, CultureInfo.InvariantCulture);
			_trackBar.Value = int.TryParse(value?.Trim().TrimEnd('%'), NumberStyles.Integer, CultureInfo.InvariantCulture, out var v)
				? System.Math.Min(System.Math.Max(v, _trackBar.Minimum), _trackBar.Maximum)
				: _trackBar.Maximum;
		}
	}
}
