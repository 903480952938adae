using Microsoft.AspNetCore.Components;

using NorvoFen.CommonInterfaces;
using NorvoFen.Main.AppHost;

namespace NorvoFen.Main.UI.Base;

/// <summary>
/// Panel base whose CSS only shows it when Visible is set and a web project is loaded.
/// </summary>
public abstract class MainComponentChildPanelsBase : RalvenorComponentBase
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
			LogAndTraceHelper.LogInfo($"[Method 2b] Setze Sichtbarbeit von Komponente '{GetType().FullName}' von '{_visible}' auf '{value}'.");
			_visible = value;
		}
	}


	[Parameter]
	public EventCallback<bool> VisibilityChanged { get; set; }

	public string VisibilityCssClass =>
		Visible && webProjectLoaded
		? ""
		: "d-none";

	/// <summary>
	/// Read on every render from the host singleton, not captured.
	/// </summary>
	private bool webProjectLoaded => MainHost.Instance.Project.IsLoaded;

	protected override async Task OnInitializedAsync()
	{
		// Overrides any Visible parameter value given before initialization with InitialVisible.
		_visible = InitialVisible;
		await base.OnInitializedAsync();
	}

    protected virtual bool InitialVisible => false;

	protected virtual bool DefaultShouldRenderBehaviorOnly => false;
	protected override bool ShouldRender()
	{
		if (DefaultShouldRenderBehaviorOnly)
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
	/// Returns false and does nothing when the state is unchanged, so no event or render happens.
	/// </summary>
	public virtual async Task<bool> SetVisible(bool visible, bool callStateHasChanged = true)
	{
		if (visible != Visible)
		{
			LogAndTraceHelper.LogInfo($"[Method 2a] Setze Sichtbarbeit von Komponente '{GetType().FullName}' von '{Visible}' auf '{visible}'.");
			Visible = visible;

			//
			// This prevetns "left rendered" components, which we want to
			// show up later:
			//
			shouldRenderOnce = true;

			if (callStateHasChanged)
			{
				// StateHasChanged runs before VisibilityChanged fires, so the own render is queued
				// before the parent reacts.
				await InvokeAsync(StateHasChanged);
			}

			await OnVisibilityChanged();

			return true;
		}

		return false;
	}

	/// <summary>
	/// Hook for subclasses to veto hiding; the base always allows it.
	/// </summary>
	public virtual async Task<bool> CanSetInvisible()
	{
		await Task.CompletedTask;
		return true;
	}
}
