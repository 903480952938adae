/*
 * Builds the list of encoding names offered for selection and copies the project's general output
 * settings into the model once. These settings are HTML cleanup, CSS, JavaScript and HTML
 * compression, BOM writing and the text-file encoding. StoreModel writes them back and compares a
 * text snapshot taken before and after. If anything differs, it marks the modal result as needing
 * a rebuild and gives a reason.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using System;
using System.Collections.Generic;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.MainMaui.MainWindow.Context;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.Main.MainMaui.Components.Base;
using System.Text;

namespace NorvoFen.Main.MainMaui.Components.Websites.ExtendedSettings.Content;


public sealed partial class ExtendedWebSettingsEncodingComponent : RalvenorComponentBase
{
	[Parameter]
	public ExtendedWebSettingsComponentModel? Model { get; set; }

	[Parameter]
	public ExtendedWebSettingsComponentResult? ModalResults { get; set; }

	[Inject]
	private MainFormContext Context { get; set; } = null!;

	/// <summary>
	/// Holds distinct WebName strings in insertion order, filled once during initialization.
	/// </summary>
	private List<string> encodingsData = new List<string>();

	private bool _modelFilled = false;

	protected override async Task OnInitializedAsync()
	{
		fillData();

		await base.OnInitializedAsync();
	}

	protected override async Task OnParametersSetAsync()
	{
		await base.OnParametersSetAsync();

		checkFillModel();
	}

	private void fillData()
	{
		var encodings = new List<string>();

		// The four common encodings go in first so they head the list. The loop below then appends
		// each remaining registered encoding whose web name is not already present. For example,
		// "utf-8" is added here, and when the loop reaches UTF-8 again it is skipped.
		checkAddEncoding(encodings, Encoding.UTF8);
		checkAddEncoding(encodings, Encoding.Unicode);
		checkAddEncoding(encodings, Encoding.UTF32);
		// On .NET, Encoding.Default is UTF-8, so this entry is normally already present.
		checkAddEncoding(encodings, Encoding.Default);

		foreach (var ei in Encoding.GetEncodings())
			checkAddEncoding(encodings, ei.GetEncoding());
		
		this.encodingsData = encodings;
	}

	/// <summary>
	/// Duplicates are detected by web name, so different Encoding instances that share a web name
	/// appear only once.
	/// </summary>
	private static void checkAddEncoding(ICollection<string> encodings, Encoding encoding)
	{
		var webName = encoding.WebName;

		if (!encodings.Contains(webName))
			encodings.Add(webName);
	}

	private void checkFillModel()
	{
		// Makes sure the model is filled only once, so later parameter updates keep the user's
		// edits.
		if (_modelFilled)
			return;

		_modelFilled = true;

		var project = MainHost.Instance.Project;

		project.SettingsDynamic.Reload();

		if (this.Model != null)
		{
			this.Model.CleanupArticleTextsHtml = project.SettingsGeneral.CleanupArticleTextsHtml;
			this.Model.CompressCssFiles = project.SettingsGeneral.CompressCssFiles;
			this.Model.CompressJavaScriptFiles = project.SettingsGeneral.CompressJavaScriptFiles;
			this.Model.CompressJavaScriptInline = project.SettingsGeneral.CompressJavaScriptInline;
			this.Model.CompressCssInline = project.SettingsGeneral.CompressCssInline;
			this.Model.CompressHtmlFiles = project.SettingsGeneral.CompressHtmlFiles;
			this.Model.WriteTextFilesWithBomIfApplicable = project.SettingsGeneral.WriteTextFilesWithBomIfApplicable;
			this.Model.RawWrittenTextFileEncoding = project.SettingsGeneral.RawWrittenTextFileEncoding;
		}
	}

	public void StoreModel()
	{
		var project = MainHost.Instance.Project;

		// Joins all eight settings into one string so that a single comparison detects any change.
		// Booleans render as "True" or "False". For example, if only CompressCssFiles changes from
		// False to True, only the second field differs, and the strings no longer match.
		var valuesBeforeCompare = string.Join(",", [
			project.SettingsGeneral.CleanupArticleTextsHtml.ToString(),
			project.SettingsGeneral.CompressCssFiles.ToString(),
			project.SettingsGeneral.CompressJavaScriptFiles.ToString(),
			project.SettingsGeneral.CompressJavaScriptInline.ToString(),
			project.SettingsGeneral.CompressCssInline.ToString(),
			project.SettingsGeneral.CompressHtmlFiles.ToString(),
			project.SettingsGeneral.WriteTextFilesWithBomIfApplicable.ToString(),
			project.SettingsGeneral.RawWrittenTextFileEncoding
		]);

		if (this.Model != null)
		{
			project.SettingsGeneral.CleanupArticleTextsHtml = this.Model.CleanupArticleTextsHtml;
			project.SettingsGeneral.CompressCssFiles = this.Model.CompressCssFiles;
			project.SettingsGeneral.CompressJavaScriptFiles = this.Model.CompressJavaScriptFiles;
			project.SettingsGeneral.CompressJavaScriptInline = this.Model.CompressJavaScriptInline;
			project.SettingsGeneral.CompressCssInline = this.Model.CompressCssInline;
			project.SettingsGeneral.CompressHtmlFiles = this.Model.CompressHtmlFiles;
			project.SettingsGeneral.WriteTextFilesWithBomIfApplicable = this.Model.WriteTextFilesWithBomIfApplicable;
			// A null encoding in the model falls back to UTF-8's web name, so this path never
			// stores null.
			project.SettingsGeneral.RawWrittenTextFileEncoding = this.Model.RawWrittenTextFileEncoding ?? Encoding.UTF8.WebName;
		}

		// Taken after the assignments, so when Model is null both snapshots match and no rebuild
		// is flagged.
		var valuesAfterCompare = string.Join(",", [
			project.SettingsGeneral.CleanupArticleTextsHtml.ToString(),
			project.SettingsGeneral.CompressCssFiles.ToString(),
			project.SettingsGeneral.CompressJavaScriptFiles.ToString(),
			project.SettingsGeneral.CompressJavaScriptInline.ToString(),
			project.SettingsGeneral.CompressCssInline.ToString(),
			project.SettingsGeneral.CompressHtmlFiles.ToString(),
			project.SettingsGeneral.WriteTextFilesWithBomIfApplicable.ToString(),
			project.SettingsGeneral.RawWrittenTextFileEncoding
		]);

		// NeedsRebuild is only ever set to true here and is never reset to false.
		if (valuesBeforeCompare != valuesAfterCompare)
		{
			if (this.ModalResults != null)
			{
				this.ModalResults.NeedsRebuild = true;
				this.ModalResults.NeedsRebuildReason = "Kodierungs-Einstellungen wurden geändert.";
			}
		}
	}

	public void CheckIsValid(ValidationMessageStore validationMessages)
	{
	}

	public void SaveChanges()
	{
	}
}
