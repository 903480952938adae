/*
 * Serves a fixed set of images, each taken from ResourcesFiles.HtmlEditorResources, through
 * overrides of the properties of HtmlEditorResourcesHolderBase. Every one of the twenty-two
 * getters follows the same pattern: it reads its resource entry once, keeps the result in its own
 * private field, and returns that field on later reads. The cache fields are the only state. A
 * field is written only on a read that finds it null, and once it holds an image it is never
 * written again. No call order is needed, because any property can be read first and each one
 * loads independently of the others.
 */
using System.Diagnostics.CodeAnalysis;
using NorvoFen.ExtendedControls.ExternalResourcesBase.ResourcesHolders;

namespace NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesHolders;

/// <summary>
/// The class is sealed, so these cached getters are the final implementation. Each instance carries
/// its own cache, so two instances each read a resource once, on their own first access.
/// </summary>
public sealed class HtmlEditorResourcesHolder : HtmlEditorResourcesHolderBase
{
	/// <summary>
	/// Each field starts null and is filled by the first read of its property. AllowNull and
	/// MaybeNull tell nullable analysis that null is a valid value to store and read here. That
	/// lets the field be declared as a non-nullable Image while the getter still tests it with ??.
	/// </summary>
	[AllowNull, MaybeNull] private System.Drawing.Image _boldImage;
	[AllowNull, MaybeNull] private System.Drawing.Image _checkSpellingImage;
	[AllowNull, MaybeNull] private System.Drawing.Image _editImage;
	[AllowNull, MaybeNull] private System.Drawing.Image _imagePropertiesImage;
	[AllowNull, MaybeNull] private System.Drawing.Image _indentImage;
	[AllowNull, MaybeNull] private System.Drawing.Image _insertHyperlinkImage;
	[AllowNull, MaybeNull] private System.Drawing.Image _insertNewImageImage;
	[AllowNull, MaybeNull] private System.Drawing.Image _insertNewTableImage;
	[AllowNull, MaybeNull] private System.Drawing.Image _italicImage;
	[AllowNull, MaybeNull] private System.Drawing.Image _justifyCenterImage;
	[AllowNull, MaybeNull] private System.Drawing.Image _justifyLeftImage;
	[AllowNull, MaybeNull] private System.Drawing.Image _justifyRightImage;
	/// <summary>
	/// The two kitchensink fields cache two different resource entries, so one being filled says
	/// nothing about the other.
	/// </summary>
	[AllowNull, MaybeNull] private System.Drawing.Image _kitchensinkOffImage;
	[AllowNull, MaybeNull] private System.Drawing.Image _kitchensinkOnImage;
	[AllowNull, MaybeNull] private System.Drawing.Image _orderedListImage;
	[AllowNull, MaybeNull] private System.Drawing.Image _outdentImage;
	[AllowNull, MaybeNull] private System.Drawing.Image _showHtmlSourceImage;
	[AllowNull, MaybeNull] private System.Drawing.Image _subscriptImage;
	[AllowNull, MaybeNull] private System.Drawing.Image _superscriptImage;
	[AllowNull, MaybeNull] private System.Drawing.Image _underlineImage;
	[AllowNull, MaybeNull] private System.Drawing.Image _undoImage;
	[AllowNull, MaybeNull] private System.Drawing.Image _unorderedListImage;

	/// <summary>
	/// On the first read _boldImage is null, so the right side of ?? runs. It reads the resource
	/// property, stores the result in the field, and returns the value of that assignment. Every
	/// later read finds the field set and returns that same Image object. Callers therefore share
	/// one instance, and disposing or changing it affects all later readers. If the resource read
	/// yields null, nothing is cached and the next read tries again.
	/// </summary>
	public override System.Drawing.Image boldToolStripMenuItem_Image
	{
		get { return _boldImage ?? (_boldImage = ResourcesFiles.HtmlEditorResources.boldToolStripMenuItem_Image); }
	}
	public override System.Drawing.Image checkSpellingToolStripMenuItem_Image
	{
		get { return _checkSpellingImage ?? (_checkSpellingImage = ResourcesFiles.HtmlEditorResources.checkSpellingToolStripMenuItem_Image); }
	}
	/// <summary>
	/// This uses the same caching as the other properties. The override name lacks the
	/// ToolStripMenuItem_Image suffix, and the resource entry it reads has the same name,
	/// editImage.
	/// </summary>
	public override System.Drawing.Image editImage
	{
		get { return _editImage ?? (_editImage = ResourcesFiles.HtmlEditorResources.editImage); }
	}
	public override System.Drawing.Image imagePropertiesToolStripMenuItem_Image
	{
		get { return _imagePropertiesImage ?? (_imagePropertiesImage = ResourcesFiles.HtmlEditorResources.imagePropertiesToolStripMenuItem_Image); }
	}
	public override System.Drawing.Image indentToolStripMenuItem_Image
	{
		get { return _indentImage ?? (_indentImage = ResourcesFiles.HtmlEditorResources.indentToolStripMenuItem_Image); }
	}
	public override System.Drawing.Image insertHyperlinkToolStripMenuItem_Image
	{
		get { return _insertHyperlinkImage ?? (_insertHyperlinkImage = ResourcesFiles.HtmlEditorResources.insertHyperlinkToolStripMenuItem_Image); }
	}
	public override System.Drawing.Image insertNewImageToolStripMenuItem_Image
	{
		get { return _insertNewImageImage ?? (_insertNewImageImage = ResourcesFiles.HtmlEditorResources.insertNewImageToolStripMenuItem_Image); }
	}
	public override System.Drawing.Image insertNewTableToolStripMenuItem_Image
	{
		get { return _insertNewTableImage ?? (_insertNewTableImage = ResourcesFiles.HtmlEditorResources.insertNewTableToolStripMenuItem_Image); }
	}
	public override System.Drawing.Image italicToolStripMenuItem_Image
	{
		get { return _italicImage ?? (_italicImage = ResourcesFiles.HtmlEditorResources.italicToolStripMenuItem_Image); }
	}
	public override System.Drawing.Image justifyCenterToolStripMenuItem_Image
	{
		get { return _justifyCenterImage ?? (_justifyCenterImage = ResourcesFiles.HtmlEditorResources.justifyCenterToolStripMenuItem_Image); }
	}
	public override System.Drawing.Image justifyLeftToolStripMenuItem_Image
	{
		get { return _justifyLeftImage ?? (_justifyLeftImage = ResourcesFiles.HtmlEditorResources.justifyLeftToolStripMenuItem_Image); }
	}
	public override System.Drawing.Image justifyRightToolStripMenuItem_Image
	{
		get { return _justifyRightImage ?? (_justifyRightImage = ResourcesFiles.HtmlEditorResources.justifyRightToolStripMenuItem_Image); }
	}
	/// <summary>
	/// kitchensink_off and kitchensink_on are two separately cached images, so reading one never
	/// loads or fills the other.
	/// </summary>
	public override System.Drawing.Image kitchensink_off
	{
		get { return _kitchensinkOffImage ?? (_kitchensinkOffImage = ResourcesFiles.HtmlEditorResources.kitchensink_off); }
	}
	public override System.Drawing.Image kitchensink_on
	{
		get { return _kitchensinkOnImage ?? (_kitchensinkOnImage = ResourcesFiles.HtmlEditorResources.kitchensink_on); }
	}
	public override System.Drawing.Image orderedListToolStripMenuItem_Image
	{
		get { return _orderedListImage ?? (_orderedListImage = ResourcesFiles.HtmlEditorResources.orderedListToolStripMenuItem_Image); }
	}
	public override System.Drawing.Image outdentToolStripMenuItem_Image
	{
		get { return _outdentImage ?? (_outdentImage = ResourcesFiles.HtmlEditorResources.outdentToolStripMenuItem_Image); }
	}
	/// <summary>
	/// The override's spelling, showHTMLSource, differs in case from its field
	/// _showHtmlSourceImage. The resource entry it reads matches the override name exactly.
	/// </summary>
	public override System.Drawing.Image showHTMLSourceToolStripMenuItem_Image
	{
		get { return _showHtmlSourceImage ?? (_showHtmlSourceImage = ResourcesFiles.HtmlEditorResources.showHTMLSourceToolStripMenuItem_Image); }
	}
	public override System.Drawing.Image subscriptToolStripMenuItem_Image
	{
		get { return _subscriptImage ?? (_subscriptImage = ResourcesFiles.HtmlEditorResources.subscriptToolStripMenuItem_Image); }
	}
	public override System.Drawing.Image superscriptToolStripMenuItem_Image
	{
		get { return _superscriptImage ?? (_superscriptImage = ResourcesFiles.HtmlEditorResources.superscriptToolStripMenuItem_Image); }
	}
	public override System.Drawing.Image underlineToolStripMenuItem_Image
	{
		get { return _underlineImage ?? (_underlineImage = ResourcesFiles.HtmlEditorResources.underlineToolStripMenuItem_Image); }
	}
	public override System.Drawing.Image undoToolStripMenuItem_Image
	{
		get { return _undoImage ?? (_undoImage = ResourcesFiles.HtmlEditorResources.undoToolStripMenuItem_Image); }
	}
	public override System.Drawing.Image unorderedListToolStripMenuItem_Image
	{
		get { return _unorderedListImage ?? (_unorderedListImage = ResourcesFiles.HtmlEditorResources.unorderedListToolStripMenuItem_Image); }
	}
}
