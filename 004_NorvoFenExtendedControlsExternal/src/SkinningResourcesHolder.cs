/*
 * Lazily fetches and caches the images and byte arrays of the light resource set that
 * SkinningResourcesHolderBase declares. Each property overrides a base member, so code that holds
 * only the base type gets these resources without knowing this class. On the first read, a getter
 * takes the value from the SkinningResources class in ResourcesFiles, stores it in the property's
 * own private field and returns it. Every later read returns that stored reference. The fields are
 * independent of each other, nothing here resets them, and the properties can be read in any
 * order.
 */
using System.Diagnostics.CodeAnalysis;


namespace NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesHolders;




/// <summary>
/// There is no constructor logic, so creating an instance loads nothing; each resource is fetched
/// on the first read of its own property. Nothing in the class disposes or clears a field, so a
/// cached object stays referenced for the holder's lifetime. A caller that disposes a returned
/// Image leaves that disposed object in the cache for every later read.
/// </summary>
public sealed class SkinningResourcesHolder : NorvoFen.ExtendedControls.ExternalResourcesBase.ResourcesHolders.SkinningResourcesHolderBase {

	/// <summary>
	/// AllowNull lets the non-nullable field start as null under nullable analysis, and MaybeNull
	/// tells the analysis that reading the field itself may yield null. The getter is what turns
	/// that into a filled value, and most fields below carry the same pair for the same reason.
	/// </summary>
	[AllowNull, MaybeNull]
	private System.Drawing.Image _x01;

	/// <summary>
	/// On the first call _x01 is null, so ??= evaluates SkinningResources.form_bottom_panel,
	/// assigns the result to _x01 and returns it. On the second call _x01 is already set and the
	/// resource member is not evaluated again. If the resource member yields null, _x01 stays null
	/// and the next read evaluates it again.
	/// </summary>
	public override System.Drawing.Image X01 {
		get { return _x01 ??= NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesFiles.SkinningResources.form_bottom_panel; }
	}

	[AllowNull, MaybeNull]
	private System.Drawing.Image _x02;

	/// <summary>
	/// Same pattern with form_top_panel; X01 and X02 share only their shape, not a field, so
	/// reading one never loads the other.
	/// </summary>
	public override System.Drawing.Image X02 {
		get { return _x02 ??= NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesFiles.SkinningResources.form_top_panel; }
	}

	[AllowNull, MaybeNull]
	private System.Drawing.Image _x03;

	/// <summary>
	/// X03 and X04 return pfeil_aktiv and pfeil_hover; each caches into its own field, so a control
	/// that switches between them on state changes pays the fetch once per image.
	/// </summary>
	public override System.Drawing.Image X03 {
		get { return _x03 ??= NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesFiles.SkinningResources.pfeil_aktiv; }
	}

	[AllowNull, MaybeNull]
	private System.Drawing.Image _x04;

	public override System.Drawing.Image X04 {
		get { return _x04 ??= NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesFiles.SkinningResources.pfeil_hover; }
	}

	[AllowNull, MaybeNull]
	private System.Drawing.Image _x05;

	/// <summary>
	/// X05 returns small_info_information, which is a separate resource from the information image
	/// behind X44 and the messagebox_image_information bytes, so each of the three is cached on its
	/// own.
	/// </summary>
	public override System.Drawing.Image X05 {
		get { return _x05 ??= NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesFiles.SkinningResources.small_info_information; }
	}

	[AllowNull, MaybeNull]
	private System.Drawing.Image _x06;

	/// <summary>
	/// X06 to X09 return the varianten_rahmen set as plain, selektiert, hover and selektiert_hover,
	/// in that order of property numbers.
	/// </summary>
	public override System.Drawing.Image X06 {
		get { return _x06 ??= NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesFiles.SkinningResources.varianten_rahmen; }
	}

	[AllowNull, MaybeNull]
	private System.Drawing.Image _x07;

	public override System.Drawing.Image X07 {
		get { return _x07 ??= NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesFiles.SkinningResources.varianten_rahmen_selektiert; }
	}

	[AllowNull, MaybeNull]
	private System.Drawing.Image _x08;

	public override System.Drawing.Image X08 {
		get { return _x08 ??= NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesFiles.SkinningResources.varianten_rahmen_hover; }
	}

	[AllowNull, MaybeNull]
	private System.Drawing.Image _x09;

	public override System.Drawing.Image X09 {
		get { return _x09 ??= NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesFiles.SkinningResources.varianten_rahmen_selektiert_hover; }
	}

	[AllowNull, MaybeNull]
	private System.Drawing.Image _x10;

	/// <summary>
	/// X10 to X13 repeat that same four-state order for newwebsite_layout_rahmen.
	/// </summary>
	public override System.Drawing.Image X10 {
		get { return _x10 ??= NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesFiles.SkinningResources.newwebsite_layout_rahmen; }
	}

	[AllowNull, MaybeNull]
	private System.Drawing.Image _x11;

	public override System.Drawing.Image X11 {
		get { return _x11 ??= NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesFiles.SkinningResources.newwebsite_layout_rahmen_selektiert; }
	}

	[AllowNull, MaybeNull]
	private System.Drawing.Image _x12;

	public override System.Drawing.Image X12 {
		get { return _x12 ??= NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesFiles.SkinningResources.newwebsite_layout_rahmen_hover; }
	}

	[AllowNull, MaybeNull]
	private System.Drawing.Image _x13;

	public override System.Drawing.Image X13 {
		get { return _x13 ??= NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesFiles.SkinningResources.newwebsite_layout_rahmen_selektiert_hover; }
	}

	/// <summary>
	/// The spinner fields carry descriptive names instead of numbers but follow the same lazy
	/// pattern.
	/// </summary>
	[AllowNull, MaybeNull]
	private System.Drawing.Image _loadingSpinner96Px;

	/// <summary>
	/// LoadingSpinner96Px maps to loading_animation_96x96_light_background; the two 24 px
	/// properties below map to the 24x24 resource and to its _for_head counterpart.
	/// </summary>
	public override System.Drawing.Image LoadingSpinner96Px {
		get { return _loadingSpinner96Px ??= NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesFiles.SkinningResources.loading_animation_96x96_light_background; }
	}

	[AllowNull, MaybeNull]
	private System.Drawing.Image _loadingSpinner24Px;

	public override System.Drawing.Image LoadingSpinner24Px {
		get { return _loadingSpinner24Px ??= NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesFiles.SkinningResources.loading_animation_24x24_light_background; }
	}

	[AllowNull, MaybeNull]
	private System.Drawing.Image _loadingSpinner24PxForHead;

	/// <summary>
	/// LoadingSpinner24PxForHead has its own field and resource, so it never hands out the object
	/// cached for LoadingSpinner24Px, even when both are read.
	/// </summary>
	public override System.Drawing.Image LoadingSpinner24PxForHead {
		get { return _loadingSpinner24PxForHead ??= NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesFiles.SkinningResources.loading_animation_24x24_light_background_for_head; }
	}

	[AllowNull, MaybeNull]
	private System.Drawing.Image _x16;

	public override System.Drawing.Image X16 {
		// X16 and X17 return separator_header_klein and separator_header_gross.
		get { return _x16 ??= NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesFiles.SkinningResources.separator_header_klein; }
	}

	[AllowNull, MaybeNull]
	private System.Drawing.Image _x17;

	public override System.Drawing.Image X17 {
		get { return _x17 ??= NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesFiles.SkinningResources.separator_header_gross; }
	}

	private System.Drawing.Image _x18;

	public override System.Drawing.Image X18 {
		get { return _x18 ??= NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesFiles.SkinningResources.navigate_right; }
	}

	[AllowNull, MaybeNull]
	private System.Drawing.Image _x19;

	/// <summary>
	/// X19 returns placeholder_image_for_imagelist.
	/// </summary>
	public override System.Drawing.Image X19 {
		get { return _x19 ??= NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesFiles.SkinningResources.placeholder_image_for_imagelist; }
	}

	private System.Drawing.Image _x20;

	/// <summary>
	/// X20 and X21 return sort_asc and sort_desc. Because each getter returns its cached reference,
	/// a caller that compares a column's current image with X20 by reference sees equality on every
	/// read after the first.
	/// </summary>
	public override System.Drawing.Image X20 {
		get { return _x20 ??= NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesFiles.SkinningResources.sort_asc; }
	}

	private System.Drawing.Image _x21;

	public override System.Drawing.Image X21 {
		get { return _x21 ??= NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesFiles.SkinningResources.sort_desc; }
	}

	[AllowNull, MaybeNull]
	private System.Drawing.Image _filterRahmenNormal;

	/// <summary>
	/// FilterRahmenNormal, FilterRahmenSelektiert and FilterRahmenHover map to
	/// filter_rahmen_unselektiert, filter_rahmen_selektiert and filter_rahmen_unselektiert_hover.
	/// The fourth image of this set, filter_rahmen_selektiert_hover, is served by the numbered X25
	/// below, so all four properties must be changed together when the set is replaced.
	/// </summary>
	public override System.Drawing.Image FilterRahmenNormal {
		get { return _filterRahmenNormal ??= NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesFiles.SkinningResources.filter_rahmen_unselektiert; }
	}

	[AllowNull, MaybeNull]
	private System.Drawing.Image _filterRahmenSelektiert;

	public override System.Drawing.Image FilterRahmenSelektiert {
		get { return _filterRahmenSelektiert ??= NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesFiles.SkinningResources.filter_rahmen_selektiert; }
	}

	[AllowNull, MaybeNull]
	private System.Drawing.Image _filterRahmenHover;

	public override System.Drawing.Image FilterRahmenHover {
		get { return _filterRahmenHover ??= NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesFiles.SkinningResources.filter_rahmen_unselektiert_hover; }
	}

	[AllowNull, MaybeNull]
	private System.Drawing.Image _x25;

	public override System.Drawing.Image X25 {
		get { return _x25 ??= NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesFiles.SkinningResources.filter_rahmen_selektiert_hover; }
	}

	[AllowNull, MaybeNull]
	private System.Drawing.Image _x26;

	/// <summary>
	/// X26 to X29 return the layoutdesigner_layout_rahmen set in the same plain, selektiert, hover,
	/// selektiert_hover order used by X06 to X09.
	/// </summary>
	public override System.Drawing.Image X26 {
		get { return _x26 ??= NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesFiles.SkinningResources.layoutdesigner_layout_rahmen; }
	}

	[AllowNull, MaybeNull]
	private System.Drawing.Image _x27;

	public override System.Drawing.Image X27 {
		get { return _x27 ??= NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesFiles.SkinningResources.layoutdesigner_layout_rahmen_selektiert; }
	}

	[AllowNull, MaybeNull]
	private System.Drawing.Image _x28;

	public override System.Drawing.Image X28 {
		get { return _x28 ??= NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesFiles.SkinningResources.layoutdesigner_layout_rahmen_hover; }
	}

	[AllowNull, MaybeNull]
	private System.Drawing.Image _x29;

	public override System.Drawing.Image X29 {
		get { return _x29 ??= NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesFiles.SkinningResources.layoutdesigner_layout_rahmen_selektiert_hover; }
	}

	[AllowNull, MaybeNull]
	private System.Drawing.Image _x30;

	/// <summary>
	/// X30 to X35 each return one notify_bar resource: close_hover, close_normal, information,
	/// hintergrund_grau, check and hintergrund_green. Here the hover image comes before the normal
	/// one, unlike the sets above.
	/// </summary>
	public override System.Drawing.Image X30 {
		get { return _x30 ??= NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesFiles.SkinningResources.notify_bar_close_hover; }
	}

	[AllowNull, MaybeNull]
	private System.Drawing.Image _x31;

	public override System.Drawing.Image X31 {
		get { return _x31 ??= NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesFiles.SkinningResources.notify_bar_close_normal; }
	}

	[AllowNull, MaybeNull]
	private System.Drawing.Image _x32;

	public override System.Drawing.Image X32 {
		get { return _x32 ??= NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesFiles.SkinningResources.notify_bar_information; }
	}

	[AllowNull, MaybeNull]
	private System.Drawing.Image _x33;

	public override System.Drawing.Image X33 {
		get { return _x33 ??= NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesFiles.SkinningResources.notify_bar_hintergrund_grau; }
	}

	[AllowNull, MaybeNull]
	private System.Drawing.Image _x34;

	public override System.Drawing.Image X34 {
		get { return _x34 ??= NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesFiles.SkinningResources.notify_bar_check; }
	}

	[AllowNull, MaybeNull]
	private System.Drawing.Image _x35;

	public override System.Drawing.Image X35 {
		get { return _x35 ??= NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesFiles.SkinningResources.notify_bar_hintergrund_green; }
	}

	[AllowNull, MaybeNull]
	private System.Drawing.Image _x36;

	/// <summary>
	/// X36 and X37 are navigate_down_white and navigate_up_white; X69 and X70 further down complete
	/// the white navigate images with minus and plus.
	/// </summary>
	public override System.Drawing.Image X36 {
		get { return _x36 ??= NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesFiles.SkinningResources.navigate_down_white; }
	}

	[AllowNull, MaybeNull]
	private System.Drawing.Image _x37;

	public override System.Drawing.Image X37 {
		get { return _x37 ??= NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesFiles.SkinningResources.navigate_up_white; }
	}

	[AllowNull, MaybeNull]
	private System.Drawing.Image _x38;

	/// <summary>
	/// X38 to X40 return branch_listitem in normal, hover and selected form.
	/// </summary>
	public override System.Drawing.Image X38 {
		get { return _x38 ??= NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesFiles.SkinningResources.branch_listitem_normal; }
	}

	[AllowNull, MaybeNull]
	private System.Drawing.Image _x39;

	public override System.Drawing.Image X39 {
		get { return _x39 ??= NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesFiles.SkinningResources.branch_listitem_hover; }
	}

	[AllowNull, MaybeNull]
	private System.Drawing.Image _x40;

	public override System.Drawing.Image X40 {
		get { return _x40 ??= NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesFiles.SkinningResources.branch_listitem_selected; }
	}

	[AllowNull, MaybeNull]
	private System.Drawing.Image _x41;

	/// <summary>
	/// X41 to X44 return cross_circle, question, exclamation and information as Image objects,
	/// whereas the message-box resources at the end of the class are returned as byte arrays.
	/// </summary>
	public override System.Drawing.Image X41 {
		get { return _x41 ??= NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesFiles.SkinningResources.cross_circle; }
	}

	[AllowNull, MaybeNull]
	private System.Drawing.Image _x42;

	public override System.Drawing.Image X42 {
		get { return _x42 ??= NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesFiles.SkinningResources.question; }
	}

	[AllowNull, MaybeNull]
	private System.Drawing.Image _x43;

	public override System.Drawing.Image X43 {
		get { return _x43 ??= NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesFiles.SkinningResources.exclamation; }
	}

	[AllowNull, MaybeNull]
	private System.Drawing.Image _x44;

	public override System.Drawing.Image X44 {
		get { return _x44 ??= NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesFiles.SkinningResources.information; }
	}

	[AllowNull, MaybeNull]
	private System.Drawing.Image _x45;

	/// <summary>
	/// X45 to X48 do not follow name order: X45 is maintree_hover_row_normal, X46
	/// maintree_selected_hover, X47 maintree_hover_row_hover and X48 maintree_selected_normal. When
	/// editing one of them, go by the resource name, not the number.
	/// </summary>
	public override System.Drawing.Image X45 {
		get { return _x45 ??= NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesFiles.SkinningResources.maintree_hover_row_normal; }
	}

	[AllowNull, MaybeNull]
	private System.Drawing.Image _x46;

	public override System.Drawing.Image X46 {
		get { return _x46 ??= NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesFiles.SkinningResources.maintree_selected_hover; }
	}

	[AllowNull, MaybeNull]
	private System.Drawing.Image _x47;

	public override System.Drawing.Image X47 {
		get { return _x47 ??= NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesFiles.SkinningResources.maintree_hover_row_hover; }
	}

	[AllowNull, MaybeNull]
	private System.Drawing.Image _x48;

	public override System.Drawing.Image X48 {
		get { return _x48 ??= NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesFiles.SkinningResources.maintree_selected_normal; }
	}

	[AllowNull, MaybeNull]
	private System.Drawing.Image _x49;

	/// <summary>
	/// X49 to X52 pair each image with its hover form: plus with plus_hover, then icon_bearbeiten
	/// with icon_bearbeiten_hover.
	/// </summary>
	public override System.Drawing.Image X49 {
		get { return _x49 ??= NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesFiles.SkinningResources.plus; }
	}

	[AllowNull, MaybeNull]
	private System.Drawing.Image _x50;

	public override System.Drawing.Image X50 {
		get { return _x50 ??= NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesFiles.SkinningResources.plus_hover; }
	}

	[AllowNull, MaybeNull]
	private System.Drawing.Image _x51;

	public override System.Drawing.Image X51 {
		get { return _x51 ??= NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesFiles.SkinningResources.icon_bearbeiten; }
	}

	[AllowNull, MaybeNull]
	private System.Drawing.Image _x52;

	public override System.Drawing.Image X52 {
		get { return _x52 ??= NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesFiles.SkinningResources.icon_bearbeiten_hover; }
	}

	[AllowNull, MaybeNull]
	private System.Drawing.Image _x53;

	/// <summary>
	/// X53 to X55 return gradient_marker in normal, hover and pressed form, three states rather
	/// than the two of the pairs above.
	/// </summary>
	public override System.Drawing.Image X53 {
		get { return _x53 ??= NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesFiles.SkinningResources.gradient_marker_normal; }
	}

	[AllowNull, MaybeNull]
	private System.Drawing.Image _x54;

	public override System.Drawing.Image X54 {
		get { return _x54 ??= NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesFiles.SkinningResources.gradient_marker_hover; }
	}

	[AllowNull, MaybeNull]
	private System.Drawing.Image _x55;

	public override System.Drawing.Image X55 {
		get { return _x55 ??= NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesFiles.SkinningResources.gradient_marker_pressed; }
	}

	/// <summary>
	/// The four checkerboard properties are named rather than numbered and map one to one to
	/// checkerboard_skinned, checkerboard2_skinned, checkerboard and checkerboard_dark.
	/// </summary>
	[AllowNull, MaybeNull]
	private System.Drawing.Image _checkerboardSkinned;

	public override System.Drawing.Image CheckerboardSkinned {
		get { return _checkerboardSkinned ??= NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesFiles.SkinningResources.checkerboard_skinned; }
	}

	[AllowNull, MaybeNull]
	private System.Drawing.Image _checkerboard2Skinned;

	public override System.Drawing.Image Checkerboard2Skinned {
		get { return _checkerboard2Skinned ??= NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesFiles.SkinningResources.checkerboard2_skinned; }
	}

	[AllowNull, MaybeNull]
	private System.Drawing.Image _checkerboard;

	public override System.Drawing.Image Checkerboard {
		get { return _checkerboard ??= NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesFiles.SkinningResources.checkerboard; }
	}

	[AllowNull, MaybeNull]
	private System.Drawing.Image _checkerboardDark;

	public override System.Drawing.Image CheckerboardDark {
		get { return _checkerboardDark ??= NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesFiles.SkinningResources.checkerboard_dark; }
	}

	[AllowNull, MaybeNull]
	private System.Drawing.Image _x57;

	/// <summary>
	/// X57 and X58 return gradient_edit and gradient_delete.
	/// </summary>
	public override System.Drawing.Image X57 {
		get { return _x57 ??= NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesFiles.SkinningResources.gradient_edit; }
	}

	[AllowNull, MaybeNull]
	private System.Drawing.Image _x58;

	public override System.Drawing.Image X58 {
		get { return _x58 ??= NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesFiles.SkinningResources.gradient_delete; }
	}

	[AllowNull, MaybeNull]
	private System.Drawing.Image _x59;

	/// <summary>
	/// X59 to X62 cover new_website_varianten_rahmen and X63 to X66 cover
	/// newwebsitenew_layout_rahmen, each again in plain, selektiert, hover, selektiert_hover order.
	/// </summary>
	public override System.Drawing.Image X59 {
		get { return _x59 ??= NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesFiles.SkinningResources.new_website_varianten_rahmen; }
	}

	[AllowNull, MaybeNull]
	private System.Drawing.Image _x60;

	public override System.Drawing.Image X60 {
		get { return _x60 ??= NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesFiles.SkinningResources.new_website_varianten_rahmen_selektiert; }
	}

	[AllowNull, MaybeNull]
	private System.Drawing.Image _x61;

	public override System.Drawing.Image X61 {
		get { return _x61 ??= NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesFiles.SkinningResources.new_website_varianten_rahmen_hover; }
	}

	[AllowNull, MaybeNull]
	private System.Drawing.Image _x62;

	public override System.Drawing.Image X62 {
		get { return _x62 ??= NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesFiles.SkinningResources.new_website_varianten_rahmen_selektiert_hover; }
	}

	[AllowNull, MaybeNull]
	private System.Drawing.Image _x63;

	public override System.Drawing.Image X63 {
		get { return _x63 ??= NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesFiles.SkinningResources.newwebsitenew_layout_rahmen; }
	}

	[AllowNull, MaybeNull]
	private System.Drawing.Image _x64;

	public override System.Drawing.Image X64 {
		get { return _x64 ??= NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesFiles.SkinningResources.newwebsitenew_layout_rahmen_selektiert; }
	}

	[AllowNull, MaybeNull]
	private System.Drawing.Image _x65;

	public override System.Drawing.Image X65 {
		get { return _x65 ??= NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesFiles.SkinningResources.newwebsitenew_layout_rahmen_hover; }
	}

	[AllowNull, MaybeNull]
	private System.Drawing.Image _x66;

	public override System.Drawing.Image X66 {
		get { return _x66 ??= NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesFiles.SkinningResources.newwebsitenew_layout_rahmen_selektiert_hover; }
	}

	[AllowNull, MaybeNull]
	private System.Drawing.Image _x67;

	/// <summary>
	/// X67 and X71 add the yellow and rot notify_bar backgrounds next to grau and green from X33
	/// and X35, while X68 returns notify_bar_clock_back.
	/// </summary>
	public override System.Drawing.Image X67 {
		get { return _x67 ??= NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesFiles.SkinningResources.notify_bar_hintergrund_yellow; }
	}

	[AllowNull, MaybeNull]
	private System.Drawing.Image _x68;

	public override System.Drawing.Image X68 {
		get { return _x68 ??= NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesFiles.SkinningResources.notify_bar_clock_back; }
	}

	[AllowNull, MaybeNull]
	private System.Drawing.Image _x69;

	public override System.Drawing.Image X69 {
		get { return _x69 ??= NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesFiles.SkinningResources.navigate_minus_white; }
	}

	[AllowNull, MaybeNull]
	private System.Drawing.Image _x70;

	public override System.Drawing.Image X70 {
		get { return _x70 ??= NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesFiles.SkinningResources.navigate_plus_white; }
	}

	[AllowNull, MaybeNull]
	private System.Drawing.Image _x71;

	public override System.Drawing.Image X71 {
		get { return _x71 ??= NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesFiles.SkinningResources.notify_bar_hintergrund_rot; }
	}

	/// <summary>
	/// From here on the fields hold byte arrays instead of Image objects. The getter caches the
	/// array reference exactly as for images, so a write into a returned array is seen by every
	/// later reader of the same property.
	/// </summary>
	[AllowNull, MaybeNull]
	private byte[] _s01;

	/// <summary>
	/// S01 to S06 return the notify_bar_icon resources delete, check, info, restore, delete_hover
	/// and error as raw bytes; turning them into something drawable is left to the caller.
	/// </summary>
	public override byte[] S01 {
		get { return _s01 ??= NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesFiles.SkinningResources.notify_bar_icon_delete; }
	}

	[AllowNull, MaybeNull]
	private byte[] _s02;

	public override byte[] S02 {
		get { return _s02 ??= NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesFiles.SkinningResources.notify_bar_icon_check; }
	}

	[AllowNull, MaybeNull]
	private byte[] _s03;

	public override byte[] S03 {
		get { return _s03 ??= NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesFiles.SkinningResources.notify_bar_icon_info; }
	}

	[AllowNull, MaybeNull]
	private byte[] _s04;

	public override byte[] S04 {
		get { return _s04 ??= NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesFiles.SkinningResources.notify_bar_icon_restore; }
	}

	[AllowNull, MaybeNull]
	private byte[] _s05;

	public override byte[] S05 {
		get { return _s05 ??= NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesFiles.SkinningResources.notify_bar_icon_delete_hover; }
	}

	[AllowNull, MaybeNull]
	private byte[] _s06;

	public override byte[] S06 {
		get { return _s06 ??= NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesFiles.SkinningResources.notify_bar_icon_error; }
	}

	/// <summary>
	/// The four message-box properties also return byte arrays, one resource each: hand, question,
	/// exclamation and, for MessageBoxImageAsterisk, the resource named
	/// messagebox_image_information.
	/// </summary>
	[AllowNull, MaybeNull]
	private byte[] _messageBoxImageHand;

	public override byte[] MessageBoxImageHand {
		get { return _messageBoxImageHand ??= NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesFiles.SkinningResources.messagebox_image_hand; }
	}

	[AllowNull, MaybeNull]
	private byte[] _messageBoxImageQuestion;

	public override byte[] MessageBoxImageQuestion {
		get { return _messageBoxImageQuestion ??= NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesFiles.SkinningResources.messagebox_image_question; }
	}

	[AllowNull, MaybeNull]
	private byte[] _messageBoxImageExclamation;

	public override byte[] MessageBoxImageExclamation {
		get { return _messageBoxImageExclamation ??= NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesFiles.SkinningResources.messagebox_image_exclamation; }
	}

	[AllowNull, MaybeNull]
	private byte[] _messageBoxImageAsterisk;

	public override byte[] MessageBoxImageAsterisk {
		get { return _messageBoxImageAsterisk ??= NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesFiles.SkinningResources.messagebox_image_information; }
	}
}
