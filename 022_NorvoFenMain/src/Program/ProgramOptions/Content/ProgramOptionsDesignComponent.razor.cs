/*
 * Offers a combo box with every ProducerSkinType value, labeled by its enum description or,
 * failing that, its name. The current skin from ProducerSkinManager is preselected. The combo
 * binds the nullable enum through SelectedSkinType, which maps to and from the DesignModeModel
 * kept in Value. The skin read at start is the baseline: NeedAskRestart reports a difference from
 * it, and SaveChangesAsync switches the skin only when the selection differs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Zeta.VoyagerLibrary.Core.Tools.Text;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;

namespace NorvoFen.Main.Program.ProgramOptions.Content
{
	public sealed class ProgramOptionsDesignComponent : RalvenorComponentBase
	{
		private sealed class DesignModeModel
		{
			public string Name { get; init; }
			public ProducerSkinType Value { get; init; }
		}

		private List<DesignModeModel> data = new List<DesignModeModel>();
		private DesignModeModel Value
		{
			get; set;
		}

		private ProducerSkinType? SelectedSkinType
		{
			get => Value?.Value;
			// A null or unmatched value leaves Value null, which clears the selection.
			set => Value = data.FirstOrDefault(d => d.Value == value);
		}

		[Inject]
		private MainFormContext Context { get; set; }

		private ProducerSkinType? initialSkinType;

		/// <summary>
		/// This is also true when the selection is cleared and the starting skin is not null, while
		/// SaveChangesAsync ignores a null Value.
		/// </summary>
		public bool NeedAskRestart => initialSkinType != Value?.Value;

		protected override async Task OnInitializedAsync()
		{
			fillData();
			await base.OnInitializedAsync();
		}

		private void fillData()
		{
			var values = (ProducerSkinType[])Enum.GetValues(typeof(ProducerSkinType));
			data = new List<DesignModeModel>();
			foreach (var value in values)
			{
				// The label falls back to the value's ToString when GetEnumDescription returns
				// null.
				data.Add(new DesignModeModel
				{
					Name = StringHelper.GetEnumDescription(value, true) ?? value.ToString(),
					Value = value
				});
			}

			// The current skin is recorded before any selection, and it stays the baseline for
			// both comparisons.
			initialSkinType = ProducerSkinManager.Instance.WhichSkinUnexpanded();

			// If the current skin matches no enum value, Value stays null and the combo shows its
			// empty NullText.
			Value = data.FirstOrDefault(d => d.Value == initialSkinType);
		}

		public async Task SaveChangesAsync()
		{
			if (Value != null && initialSkinType != Value.Value)
			{
				ProducerSkinManager.Instance.SwitchSkin(Value.Value, false);
			}

			await Task.CompletedTask;
		}

		private void ShowFurtherProgramThemesInformation()
		{
			// The online command is queued on the host's idle queue rather than run inside the
			// click handler.
			MainHost.Instance.IdleQueueProcessor.Add(@"Online-Command 'ProgramThemesInformation'.", () =>
			{
				MainHost.Instance.ExecuteOnlineCommand(@"ProgramThemesInformation");
			});
		}

		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			builder.OpenElement(0, @"div");
			builder.AddAttribute(1, @"class", @"pb-3");
			builder.OpenComponent<DxComboBox<DesignModeModel, ProducerSkinType?>>(2);
			builder.AddComponentParameter(3, @"Data", data);
			builder.AddComponentParameter(4, @"TextFieldName", @"Name");
			builder.AddComponentParameter(5, @"ValueFieldName", @"Value");
			builder.AddComponentParameter(6, @"NullText", @"");
			builder.AddComponentParameter(7, @"Value", SelectedSkinType);
			builder.AddComponentParameter(8, @"ValueChanged",
				EventCallback.Factory.Create<ProducerSkinType?>(this, value => SelectedSkinType = value));
			builder.AddComponentParameter(9, @"ValueExpression",
				(Expression<Func<ProducerSkinType?>>)(() => SelectedSkinType));
			builder.CloseComponent();
			builder.CloseElement();

			builder.OpenElement(10, @"div");
			builder.AddContent(11, @"Weitere Informationen ");
			builder.OpenElement(12, @"i");
			builder.AddAttribute(13, @"class", @"ms-1 text-info bi bi-info-circle zp-info-icon");
			builder.AddAttribute(14, @"title", @"Weitere Informationen");
			builder.AddAttribute(15, @"onclick",
				EventCallback.Factory.Create<MouseEventArgs>(this, ShowFurtherProgramThemesInformation));
			builder.CloseElement();
			builder.CloseElement();
		}
	}
}
