/*
 * Hosts a CodeMirror editor inside a Blazor component and keeps its text in sync with the bound
 * Value parameter. Rendering emits a textarea with a per-instance id, plus a bootstrap script the
 * first time any instance renders. OnAfterRenderAsync then calls initCodeMirror, which turns that
 * textarea into an editor registered under the id. After that, Value and Mode changes are pushed
 * to the script, while edits, focus and blur come back through the JSInvokable methods via a
 * DotNetObjectReference.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;

using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;

using ZetaShortPaths;

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.SyntaxColoringEditor;

public sealed class SyntaxColoringEditorComponent : RalvenorComponentBase, IAsyncDisposable
{
	/// <summary>
	/// Unique per instance because it serves both as the textarea's DOM id and as the key of the
	/// script's _instances map, so several editors on one page never share an entry.
	/// </summary>
	private readonly string Id = $"syntax-coloring-editor-{Guid.NewGuid ()}";
	private DotNetObjectReference<SyntaxColoringEditorComponent> _dotNetRef;
	/// <summary>
	/// Set only after initCodeMirror has been awaited; until then value and mode calls to the
	/// script are skipped.
	/// </summary>
	private bool _initialized;

	[Inject]
	private IJSRuntime JS { get; set; }

	[Inject]
	private MainFormContext Context { get; set; }

	/// <summary>
	/// Sent only once, to initCodeMirror, so later changes are not forwarded; null or zero makes
	/// the script fall back to a 240 px height.
	/// </summary>
	[Parameter]
	public int? HeightPx { get; set; } = 240;

	private const string DefaultMode = "htmlmixed";

	private string _mode;

	/// <summary>
	/// Null, empty or "html" (compared with EqualsNoCase) are stored as DefaultMode, and the getter
	/// falls back to it as well, so Mode = "" reads back as "htmlmixed" while Mode = "css" stays
	/// "css".
	/// </summary>
	[Parameter]
	public string Mode
	{
		get
		{
			if (!String.IsNullOrEmpty (_mode))
			{
				return _mode;
			}

			return DefaultMode;
		}
		set
		{
			_mode = (String.IsNullOrEmpty (value) || value.EqualsNoCase ("html")) ? DefaultMode : value;
		}
	}

	private string _value;

	[Parameter]
	public string Value
	{
		get
		{
			return _value;
		}
		set
		{
			// Only a real change is pushed; before initialization UpdateEditorValueAsync does
			// nothing, and OnAfterRenderAsync sends the stored value instead.
			if (!EqualityComparer<string>.Default.Equals (_value, value))
			{
				_value = value;
				UpdateEditorValueAsync (_value);
			}
		}
	}

	[Parameter]
	public EventCallback<string> ValueChanged { get; set; }

	[Parameter]
	public string CssClass { get; set; }

	[Parameter]
	public string Style { get; set; }

	private async Task UpdateEditorValueAsync(string newValue)
	{
		if (_initialized)
		{
			await JS.InvokeVoidAsync ("setCodeMirrorValue", Id, newValue);
		}
	}

	[JSInvokable]
	public async Task OnCodeMirrorChanged(string v)
	{
		// The script reports every change, including those caused by setCodeMirrorValue; then
		// Value already equals v and ValueChanged is not raised again.
		if (!EqualityComparer<string>.Default.Equals (Value, v))
		{
			// Assigning the backing field first avoids a push back to CodeMirror, and makes the
			// setter's equality check suppress an echo when the parent passes the value back.
			_value = v;

			await ValueChanged.InvokeAsync (v);

			// sichere Aktualisierung der UI
			await InvokeAsync (StateHasChanged);
		}
	}

	[JSInvokable]
	public void OnCodeMirrorFocus()
	{
		// Called from the editor's focus handler to register a temporary Ctrl+F allowance;
		// OnCodeMirrorBlur removes the same pair, so the two calls must stay matched.
		NorvoFen.Main.Shell.MainWindow.WebView.ShortcutManagement.WebView2KeyboardHelper
			.AddTemporaryAllowance (Keys.F, Keys.Control);
	}

	[JSInvokable]
	public void OnCodeMirrorBlur()
	{
		NorvoFen.Main.Shell.MainWindow.WebView.ShortcutManagement.WebView2KeyboardHelper
			.RemoveTemporaryAllowance (Keys.F, Keys.Control);
	}

	protected override async Task OnParametersSetAsync()
	{
		// Before initialization the mode reaches the script through initCodeMirror; afterwards
		// every parameter update resends it and the script schedules a layout refresh.
		if (_initialized)
		{
			await JS.InvokeVoidAsync ("setCodeMirrorMode", Id, Mode);
		}
	}

	protected override async Task OnAfterRenderAsync(bool firstRender)
	{
		// Only on the first render does the textarea with Id exist in the DOM. The value is pushed
		// afterwards because setter calls made before _initialized were dropped. If the script
		// finds no textarea or no CodeMirror it registers nothing, and later calls for Id find no
		// instance and return.
		if (firstRender)
		{
			_dotNetRef = DotNetObjectReference.Create (this);
			await JS.InvokeVoidAsync ("initCodeMirror", _dotNetRef, Id, Mode, HeightPx);
			_initialized = true;

			await UpdateEditorValueAsync (Value);
		}
	}

	// einfache Dedupe-Flags, damit Skript nur einmal kommt
	private static bool _bootScriptRendered;

	public async ValueTask DisposeAsync()
	{
		// The swallowed exceptions arise when the JavaScript side is no longer reachable; the
		// reference is still released afterwards.
		try
		{
			if (_initialized)
			{
				await JS.InvokeVoidAsync ("destroyCodeMirror", Id);
			}
		}
		catch (ObjectDisposedException) { }
		catch (JSDisconnectedException) { }

		_dotNetRef?.Dispose ();
		_dotNetRef = null;
	}

	/// <summary>
	/// A null CssClass leaves only the fixed class that the style block targets. Every instance
	/// emits the style block, but _bootScriptRendered is static, so the script appears only in the
	/// first render of the first instance.
	/// </summary>
	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.OpenElement (0, "textarea");
		builder.AddAttribute (1, "id", Id);
		builder.AddAttribute (2, "class", "syntax-editor-textarea " + (CssClass ?? string.Empty));
		builder.AddAttribute (3, "style", Style);
		builder.CloseElement ();

		if (!_bootScriptRendered)
		{
			_bootScriptRendered = true;
			builder.AddMarkupContent (4, BootScriptMarkup);
		}

		builder.AddMarkupContent (5, EditorStyleMarkup);
	}

	/// <summary>
	/// Defines window.zpSyntaxEditor once and exposes its functions as window globals so IJSRuntime
	/// can call them by name. Each editor's refresh handle merges ResizeObserver and window resize
	/// events into one animation frame, with a 120 ms retry and two initial refreshes.
	/// setCodeMirrorValue replaces only differing text and restores the cursor.
	/// </summary>
	private const string BootScriptMarkup =
		"""
		<script>
			(function () {
				if (!window.zpSyntaxEditor) {
					window.zpSyntaxEditor = {
						_instances: new Map(), // id -> { cm, dotnet }

						createResizeRefreshHandle(cm) {
							let animationFrame = 0;
							let retryTimer = 0;

							const refresh = () => {
								animationFrame = 0;
								try { cm.refresh(); } catch { }
							};

							const scheduleRefresh = () => {
								if (!animationFrame) {
									animationFrame = requestAnimationFrame(refresh);
								}

								if (retryTimer) {
									clearTimeout(retryTimer);
								}

								// CodeMirror may still be in a transition or popup resize pass.
								retryTimer = setTimeout(() => {
									retryTimer = 0;
									if (!animationFrame) {
										animationFrame = requestAnimationFrame(refresh);
									}
								}, 120);
							};

							const wrapper = typeof cm.getWrapperElement === "function"
								? cm.getWrapperElement()
								: null;

							let observer = null;
							if (typeof ResizeObserver !== "undefined" && wrapper instanceof HTMLElement) {
								observer = new ResizeObserver(scheduleRefresh);
								observer.observe(wrapper);

								if (wrapper.parentElement instanceof HTMLElement) {
									observer.observe(wrapper.parentElement);
								}
							}

							window.addEventListener("resize", scheduleRefresh, true);
							setTimeout(scheduleRefresh, 0);
							setTimeout(scheduleRefresh, 150);

							return {
								dispose() {
									if (animationFrame) {
										cancelAnimationFrame(animationFrame);
										animationFrame = 0;
									}

									if (retryTimer) {
										clearTimeout(retryTimer);
										retryTimer = 0;
									}

									try { observer?.disconnect(); } catch { }
									window.removeEventListener("resize", scheduleRefresh, true);
								},
								refresh: scheduleRefresh
							};
						},

						initCodeMirror(dotnetRef, id, mode, heightPx) {
							const ta = document.getElementById(id);
							if (!ta) { console.warn("[SyntaxEditor] textarea not found:", id); return; }
							if (typeof window.CodeMirror === "undefined") {
								console.error("[SyntaxEditor] CodeMirror not loaded."); return;
							}

							const cm = window.CodeMirror.fromTextArea(ta, {
								mode: mode || "text/plain",
								lineNumbers: true,
								lineWrapping: true,
								indentUnit: 2,
								tabSize: 2,
								indentWithTabs: false
							});

							// Ohne Wrapper: Höhe explizit setzen
							if (heightPx && Number.isFinite(heightPx)) {
								cm.setSize("100%", heightPx);
							} else {
								// Fallback: feste Mindesthöhe
								cm.setSize("100%", 240);
							}

							const onChange = () => {
								try { dotnetRef.invokeMethodAsync("OnCodeMirrorChanged", cm.getValue()); } catch { }
							};
							cm.on("change", onChange);

							cm.on("focus", () => { try { dotnetRef.invokeMethodAsync("OnCodeMirrorFocus"); } catch { } });
							cm.on("blur",  () => { try { dotnetRef.invokeMethodAsync("OnCodeMirrorBlur"); }  catch { } });

							const resizeRefreshHandle = this.createResizeRefreshHandle(cm);
							this._instances.set(id, { cm, dotnet: dotnetRef, resizeRefreshHandle });
						},

						setCodeMirrorValue(id, value) {
							const e = this._instances.get(id); if (!e) return;
							const newVal = value ?? "";
							if (e.cm.getValue() !== newVal) {
								const cur = e.cm.getCursor();
								e.cm.setValue(newVal);
								try { e.cm.setCursor(cur); } catch { }
								e.resizeRefreshHandle?.refresh?.();
							}
						},

						setCodeMirrorMode(id, mode) {
							const e = this._instances.get(id); if (!e) return;
							e.cm.setOption("mode", mode || "text/plain");
							e.resizeRefreshHandle?.refresh?.();
						},

						destroyCodeMirror(id) {
							const e = this._instances.get(id); if (!e) return;
							try { e.resizeRefreshHandle?.dispose?.(); } catch { }
							try { e.cm.toTextArea(); } catch { }
							this._instances.delete(id);
						}
					};

					// Globale Proxy-Funktionen für IJSRuntime.InvokeVoidAsync(...)
					window.initCodeMirror    = (...a) => window.zpSyntaxEditor.initCodeMirror(...a);
					window.setCodeMirrorValue= (...a) => window.zpSyntaxEditor.setCodeMirrorValue(...a);
					window.setCodeMirrorMode = (...a) => window.zpSyntaxEditor.setCodeMirrorMode(...a);
					window.destroyCodeMirror = (...a) => window.zpSyntaxEditor.destroyCodeMirror(...a);
				}
			})();
		</script>
		""";

	/// <summary>
	/// Targets the CodeMirror element that follows a textarea with the syntax-editor-textarea
	/// class, which is how the font applies without a wrapper element.
	/// </summary>
	private const string EditorStyleMarkup =
		"""
		<style>
			/* Optional: Basisschrift etc. (wir haben keinen Wrapper, daher rein global/klassenseitig) */
			.syntax-editor-textarea + .CodeMirror {
				font-family: ui-monospace, SFMono-Regular, Menlo, Monaco, Consolas, "Liberation Mono", monospace;
				font-size: 0.95rem;
			}
		</style>
		""";
}
