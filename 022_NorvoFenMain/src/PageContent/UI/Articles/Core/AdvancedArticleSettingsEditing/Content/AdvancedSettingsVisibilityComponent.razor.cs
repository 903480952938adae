/*
 * Blazor code-behind that edits when an article is published. The first time parameters are set,
 * it copies IsActive, ActiveBegin and ActiveEnd from the shared model into a publish kind and two
 * optional dates. SaveChanges writes those fields back to the same article. A separate action
 * queues the "PublishingReminders" online command.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;

namespace NorvoFen.Main.PageContent.UI.Articles.Core.AdvancedArticleSettingsEditing.Content;

public sealed partial class AdvancedSettingsVisibilityComponent
{
	private enum PublishKind
	{
		Yes,
		No,
		Scheduled
	}

	// Wird von initiallyFill() gesetzt (nur einmal)
	private bool _didInitiallyFill = false;

	private PublishKind publishKind;

	// null falls noch nicht initialisiert
	private DateTime? activeBegin;

	// null falls noch nicht initialisiert
	private DateTime? activeEnd;

	[Parameter]
	public WebArticle? Article { get; set; }

	[Parameter]
	public string? NameRaw { get; set; }

	[Parameter]
	public AdvancedArticleSettingsEditComponentModel? Model { get; set; }
			
	[Inject]
	private MainFormContext Context { get; set; } = null!;

	/// <summary>
	/// Later calls return at once, so values the user has edited are not overwritten when
	/// parameters change again.
	/// </summary>
	private void initiallyFill()
	{
		if (this._didInitiallyFill) { return; }

		this._didInitiallyFill = true;

		if (this.Model?.Article?.IsActive == true)
		{
			this.publishKind = PublishKind.Yes;
		}
		else
		{
			this.publishKind = PublishKind.No;
		}

		// A begin or end date that DateTimeHelper.IsDateValid accepts overrides the IsActive
		// result. For example, IsActive false with a valid ActiveBegin gives Scheduled.
		if(DateTimeHelper.IsDateValid(this.Model?.Article?.ActiveBegin))
		{
			this.publishKind = PublishKind.Scheduled;
			this.activeBegin = this.Model?.Article?.ActiveBegin;
		}
		else
		{
			this.activeBegin = null;
		}

		if (DateTimeHelper.IsDateValid(this.Model?.Article?.ActiveEnd))
		{
			this.publishKind = PublishKind.Scheduled;
			this.activeEnd = this.Model?.Article?.ActiveEnd;
		}
		else
		{
			this.activeEnd = null;
		}
	}

	private void updateUi()
	{
	}

	protected override async Task OnParametersSetAsync()
	{
		await base.OnParametersSetAsync();

		// Falls _didInitiallyFill == false
		this.initiallyFill();

		this.updateUi();
	}

	protected override async Task OnInitializedAsync()
	{
		await base.OnInitializedAsync();
	}

	public void CheckIsValid(ValidationMessageStore a)
	{
	}

	public void SaveChanges()
	{
		if (this.Model?.Article != null)
		{
			// Scheduled also counts as active.
			this.Model.Article.IsActive = publishKind == PublishKind.Yes || publishKind == PublishKind.Scheduled;
			// A date is kept only if it is valid and the kind is Scheduled; otherwise
			// DateTime.MinValue is written. For example, kind Yes with a set activeBegin stores
			// MinValue.
			this.Model.Article.ActiveBegin = DateTimeHelper.IsDateValid(activeBegin) && publishKind == PublishKind.Scheduled ? this.activeBegin ?? DateTime.MinValue : DateTime.MinValue;
			this.Model.Article.ActiveEnd = DateTimeHelper.IsDateValid(activeEnd) && publishKind == PublishKind.Scheduled ? this.activeEnd ?? DateTime.MinValue : DateTime.MinValue;
		}
	}

	private void ShowFurtherSchedulingInformation()
	{
		// The command is handed to the idle queue processor with a description rather than
		// executed directly.
		MainHost.Instance.IdleQueueProcessor.Add("Online-Command 'PublishingReminders'.", () =>
		{
			MainHost.Instance.ExecuteOnlineCommand("PublishingReminders", null);
		});
	}
}
