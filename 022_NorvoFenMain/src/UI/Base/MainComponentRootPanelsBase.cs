using Microsoft.AspNetCore.Components;

using NorvoFen.CommonInterfaces;

namespace NorvoFen.Main.UI.Base;

/// <summary>
/// Top-level panel base; unlike child panels its visibility ignores whether a project is loaded.
/// </summary>
public abstract class MainComponentRootPanelsBase : RalvenorComponentBase
{
	/// <summary>
	/// Lets the component Render once the fist time, if 'Visible' equals 'false';
	/// </summary>
	private bool shouldRenderOnce = true;

	private bool _visible = false;

	[Parameter]
	public bool Visible
	{
		get => _visible;

		set
		{
			LogAndTraceHelper.LogInfo($"[Method 1b] Setze Sichtbarbeit von Komponente '{GetType().FullName}' von '{_visible}' auf '{value}'.");
			_visible = value;
		}
	}


	[Parameter]
	public bool ShowCloseButton { get; set; } = true;


	[Parameter]
	public EventCallback<bool> VisibilityChanged { get; set; }

	public string VisibilityCssClass => Visible ? "" : "d-none";

	protected override async Task OnInitializedAsync()
	{
		_visible = InitialVisible;
		await base.OnInitializedAsync();
	}

	protected virtual bool InitialVisible => false;
	protected virtual bool DefaultShouldRenderBehaviorOny => false;
	protected override bool ShouldRender()
	{
		if (DefaultShouldRenderBehaviorOny)
		{
			return base.ShouldRender();
		}

		//
		// We NEED to render IF we are OR we have been "made visible" by external cause
		// (then we also NEED to remember to render once).
		// AND we also need to route to the DEFAULT behavior.
		//
		return
			(Visible || shouldRenderOnce) &&
			base.ShouldRender();
	}

	protected virtual async Task OnVisibilityChanged()
	{
		await VisibilityChanged.InvokeAsync(_visible);
	}

	/// <summary>
	/// No-op returning false when visibility is already as requested.
	/// </summary>
	public virtual async Task<bool> SetVisible(bool visible, bool callStateHasChanged = true)
	{
		if (visible != Visible)
		{
			LogAndTraceHelper.LogInfo($"[Method 1a] Setze Sichtbarbeit von Komponente '{GetType().FullName}' von '{Visible}' auf '{visible}'.");
			Visible = visible;

			//
			// This prevetns "left rendered" components, which we want to
			// show up later:
			//
			shouldRenderOnce = true;

			if (callStateHasChanged)
			{
				// Render is queued before listeners are notified of the new visibility.
				await InvokeAsync(StateHasChanged);
			}

			await OnVisibilityChanged();

			return true;
		}

		return false;
	}

	public virtual async Task<bool> CanSetInvisible()
	{
		await Task.CompletedTask;
		return true;
	}
}
