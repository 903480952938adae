/*
 * Base for child panels that are shown and hidden at runtime. It keeps a visible flag and maps it
 * to a CSS class that hides the panel with "d-none", also while no web project is loaded.
 * ShouldRender consults Visible and shouldRenderOnce unless a subclass opts into default behavior.
 * SetVisible is the change path: it updates the flag, optionally requests a render, and raises
 * VisibilityChanged.
 */
using Microsoft.AspNetCore.Components;
using NorvoFen.CommonInterfaces;

namespace NorvoFen.Main.MainMaui.Components.Base;

public abstract class MainComponentChildPanelsBase : RalvenorComponentBase
{
	[Parameter]
	public bool Visible
	{
		get => _visible;
		set
		{
			// The setter logs every assignment, including parameter sets from the parent, not only
			// changes made through SetVisible.
			LogAndTraceHelper.LogInfo($"[Method 2b] Setze Sichtbarbeit von Komponente '{GetType().FullName}' von '{_visible}' auf '{value}'.");
			_visible = value;
		}
	}

	public string VisibilityCssClass
	{
		get
		{
			// The panel is hidden while no project is loaded, even when Visible is true.
			if (!Visible || !webProjectLoaded)
			{
				return "d-none";
			}
			return "";
		}
	}

	private bool webProjectLoaded => AppHost.MainHost.Instance.Project.IsLoaded;

	protected override Task OnInitializedAsync()
	{
		// Overwrites any value set before initialization with the subclass's InitialVisible.
		_visible = InitialVisible;
		return base.OnInitializedAsync();
	}

	[Parameter]
	public EventCallback<bool> VisibilityChanged { get; set; }

	protected virtual bool InitialVisible => false;

	private bool shouldRenderOnce = true;
	private bool _visible;

	protected virtual bool DefaultShouldRenderBehaviorOnly => false;

	protected override bool ShouldRender()
	{
		if (DefaultShouldRenderBehaviorOnly)
		{
			return base.ShouldRender();
		}
		return (Visible || shouldRenderOnce) && base.ShouldRender();
	}

	protected virtual async Task OnVisibilityChanged()
	{
		await VisibilityChanged.InvokeAsync(_visible);
	}

	public virtual async Task<bool> SetVisible(bool visible, bool callStateHasChanged = true)
	{
		// When the value is unchanged, the call does nothing and returns false, so redundant calls
		// raise no event.
		if (visible != Visible)
		{
			LogAndTraceHelper.LogInfo($"[Method 2a] Setze Sichtbarbeit von Komponente '{GetType().FullName}' von '{Visible}' auf '{visible}'.");
			Visible = visible;
			shouldRenderOnce = true;
			if (callStateHasChanged)
			{
				// InvokeAsync runs StateHasChanged on the renderer's dispatcher, so callers off
				// the UI thread can use it. Pass false when the caller renders itself.
				await InvokeAsync(StateHasChanged);
			}
			await OnVisibilityChanged();
			return true;
		}
		return false;
	}

	/// <summary>
	/// Allows hiding by default; subclasses can override it to veto.
	/// </summary>
	public virtual async Task<bool> CanSetInvisible()
	{
		await Task.CompletedTask;
		return true;
	}
}
