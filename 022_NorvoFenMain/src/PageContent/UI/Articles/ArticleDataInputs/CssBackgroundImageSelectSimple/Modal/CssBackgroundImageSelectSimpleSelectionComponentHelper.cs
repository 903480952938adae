/*
 * Adds an extension member to IModalService that opens the simple CSS background image selection
 * modal. The call runs inside ModalRefCountGuard.GuardCallAsync. The modal receives a Clone() of
 * the initial value and the optional live-change callback. It awaits the modal's close. A
 * cancelled modal, or one that returns no result data, comes back as a result with ClosedWithOK
 * false and no Value.
 */
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Modals;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.CssBackgroundImageSimple;

using Blazored.Modal;
using Blazored.Modal.Services;

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.CssBackgroundImageSelectSimple.Modal
{
	internal static class CssBackgroundImageSelectSimpleSelectionComponentHelper
	{
		extension(IModalService modal)
		{
			// Any result that does come back is the modal's own data object, returned unchanged.
			public async Task<CssBackgroundImageSelectSimpleSelectionComponentResult> ShowCssBackgroundImageSelectSimpleSelectionComponent(CssBackgroundImageSelectSimpleModel initialValue, Func<CssBackgroundImageSelectSimpleModel, Task>? liveValueChanged = null)
			{
				var result = await ModalRefCountGuard.GuardCallAsync(async () =>
				{
					var modalOptions = new ModalOptions
					{
						UseCustomLayout = true,
					};

					// The key must match the name of the modal component's parameter, because
					// Blazored.Modal binds parameters by name.
					var modalParameters = new ModalParameters
					{
						{ "Information", new CssBackgroundImageSelectSimpleSelectionComponentInformation
							{
								InitialValue = initialValue.Clone(),
								LiveValueChanged = liveValueChanged,
							}
						},
					};

					var modalRef = modal.Show<CssBackgroundImageSelectSimpleSelectionComponent>(string.Empty, modalParameters, modalOptions);
					var modalProcess = await modalRef.Result;
					if (modalProcess.Cancelled)
					{
						return new CssBackgroundImageSelectSimpleSelectionComponentResult
						{
							ClosedWithOK = false,
						};
					}

					return modalProcess.GetData<CssBackgroundImageSelectSimpleSelectionComponentResult>()
						?? new CssBackgroundImageSelectSimpleSelectionComponentResult
						{
							ClosedWithOK = false,
						};
				});

				return result;
			}
		}
	}

	/// <summary>
	/// Passed to the modal as its single "Information" parameter.
	/// </summary>
	public sealed class CssBackgroundImageSelectSimpleSelectionComponentInformation
	{
		public required CssBackgroundImageSelectSimpleModel InitialValue { get; init; }
		public Func<CssBackgroundImageSelectSimpleModel, Task>? LiveValueChanged { get; init; }
	}

	/// <summary>
	/// Value is read only together with ClosedWithOK; the cancel paths here leave Value null.
	/// </summary>
	public sealed class CssBackgroundImageSelectSimpleSelectionComponentResult
	{
		public bool ClosedWithOK { get; init; } = false;
		public CssBackgroundImageSelectSimpleModel? Value { get; init; }
	}
}
