/*
 * Base for top-level panels that are shown and hidden at runtime. It keeps a visible flag, maps it
 * to a "d-none" CSS class when hidden, and consults that flag in ShouldRender unless a subclass
 * opts into default rendering. SetVisible is the change path: it updates the flag, optionally
 * requests a render, and raises VisibilityChanged.
 */
using Microsoft.AspNetCore.Components;
using NorvoFen.CommonInterfaces;
using System.Diagnostics.CodeAnalysis;
using NorvoFen.Main.AppHost;

namespace NorvoFen.Main.MainMaui.Components.Base;

public abstract class MainComponentRootPanelsBase : RalvenorComponentBase
{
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

	public string VisibilityCssClass
	{
		get
		{
			// Unlike the child panel base, visibility here does not depend on whether a project is
			// loaded.
			if (!Visible)
			{
				return "d-none";
			}
			return "";
		}
	}

	protected override Task OnInitializedAsync()
	{
		_visible = InitialVisible;
		return base.OnInitializedAsync();
	}

	[Parameter]
	public EventCallback<bool> VisibilityChanged { get; set; }

	protected virtual bool InitialVisible => false;

	private bool shouldRenderOnce = true;
	private bool _visible;

	protected virtual bool DefaultShouldRenderBehaviorOny => false;

	protected override bool ShouldRender()
	{
		if (DefaultShouldRenderBehaviorOny)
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
		// Returns false without side effects when the value is unchanged.
		if (visible != Visible)
		{
			LogAndTraceHelper.LogInfo($"[Method 1a] Setze Sichtbarbeit von Komponente '{GetType().FullName}' von '{Visible}' auf '{visible}'.");
			Visible = visible;
			shouldRenderOnce = true;
			if (callStateHasChanged)
			{
				// Marshals the render request onto the renderer's dispatcher, so this is callable
				// from other threads.
				await InvokeAsync(StateHasChanged);
			}
			await OnVisibilityChanged();
			return true;
		}
		return false;
	}

	/// <summary>
	/// Permits hiding by default; override it to block hiding.
	/// </summary>
	public virtual async Task<bool> CanSetInvisible()
	{
		await Task.CompletedTask;
		return true;
	}
}
