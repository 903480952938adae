/*
 * Groups plain settings for a generic image selection: visible tabs (all by default), first tab
 * (Computer by default), starting folder or file, multiple selection, SVG and PNG-only limits,
 * minimum or exact size, and asset-ID return and auto-import flags.
 */
using System.Drawing;

namespace NorvoFen.Main.Assets.Images.GenericSelection;

public sealed class GenericImageSelectionParameters
{
	public GenericImageSelectionTab VisibleTabs
	{
		get;
		set;
	} = GenericImageSelectionTab.All;

	public string InitialFolderPath
	{
		get;
		set;
	}

	public string InitialFilePath
	{
		get;
		set;
	}

	public bool MultiSelect
	{
		get;
		set;
	}

	public bool AllowNoImage
	{
		get;
		set;
	}

	public bool AllowSvg
	{
		get;
		set;
	}

	public bool AllowOnlyPng
	{
		get;
		set;
	}

	public Size MinSize
	{
		get;
		set;
	}

	public Size ExactSize
	{
		get;
		set;
	}

	public bool AllowAssetOidReturnValue
	{
		get;
		set;
	}

	public bool AutoImportAsNewAssets
	{
		get;
		set;
	}

	public GenericImageSelectionTab FirstTab
	{
		get;
		set;
	} = GenericImageSelectionTab.Computer;

}
