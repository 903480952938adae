/*
 * Hosts a tree of tag nodes for a wizard, drawn in owner paint: an optional "open" branch with a
 * browse child, a "new" branch holding the tag nodes, a search box node and an import node.
 * Initialize builds the BackendNode tree through setTags, picks the first selection and refreshes
 * the per-node caches. Mouse and keyboard input run through HitTestHelper and doSelectNode, which
 * keep the Selected, Expanded and Hover flags on the nodes. Those flags, along with the cached
 * rectangles, drive OnPaint. Callers learn of changes through the NodeSelected, FilterChanged,
 * InfoLinkClicked, NeedUpdateUI and NeedLog events. Search text is debounced by a timer and only
 * reported while the filter node is selected.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils.Svg;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.ViewInfo;
using MoreLinq.Extensions;
using NorvoFen.ExtendedControls.Core.General;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButtonEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration.Skins;
using NorvoFen.ExtendedControls.Core.Specialized.NewWebsiteWizard2.TagSelection.BackendDimensions;
using NorvoFen.ExtendedControls.Core.Specialized.NewWebsiteWizard2.TagSelection.BackendHelper;
using NorvoFen.ExtendedControls.Core.Specialized.NewWebsiteWizard2.TagSelection.BackendInfos;
using NorvoFen.ExtendedControls.Core.Specialized.NewWebsiteWizard2.TagSelection.BackendViewInfos;
using NorvoFen.ExtendedControls.Core.Specialized.NewWebsiteWizard2.TagSelection.Configuration;

namespace NorvoFen.ExtendedControls.Core.Specialized.NewWebsiteWizard2.TagSelection.Frontend
{
#pragma warning disable CS0169
	/// <summary>
	/// The node tree, the filter text box and its timer are created lazily by setTags. Initialize
	/// must therefore be called before the control paints or reacts to input in a meaningful way.
	/// </summary>
	public class TagSelectionControl : Control
	{
		private TagSelectionDimensionsScaled _dimensionsScaled;
		/// <summary>
		/// Computed on first use for the control's current DPI. recreateAll clears the backing
		/// field, so the next access rescales for the new DPI.
		/// </summary>
		private TagSelectionDimensionsScaled dimensionsScaled => _dimensionsScaled ?? (_dimensionsScaled = TagSelectionDimensions.ScaleForDpi(this));
		private MyButtonEdit _filterTextBox;
		/// <summary>
		/// Debounces typing. Each edit stops and restarts it, so the filter is only reported once
		/// the text has stayed unchanged for one mouse hover interval.
		/// </summary>
		private System.Windows.Forms.Timer _filterTimer;
		private bool _isFilterActive;
		/// <summary>
		/// While set, changes to the text box do not restart the filter timer. clearSearch sets it
		/// so that a programmatic clear does not trigger a second, delayed filter report.
		/// </summary>
		private bool _ignoreFilterEvents;

		private bool _showOpenNode;
		private InitialSelectionType _initialSelection;

		/// <summary>
		/// Minimum trimmed text length for the filter to count as active. It also decides whether
		/// the clear button is shown and the search button is enabled.
		/// </summary>
		private const int _minimumCharactersForSearch = 1;

		private BackendNode[] _rootNodes;
		private BackendNode _openNode;
		private BackendNode _browseNode;
		private BackendNode _newNode;

		private BackendNode[] _tagNodes;
		private BackendNode _filterNode;
		private BackendNode _importNode;

		public TagSelectionControl()
		{
			// Painting and buffering styles are only applied outside the designer. Design mode
			// falls back to the default styles and the hatched outline drawn in OnPaint.
			if (DesignModeHelper.IsDesignMode == false)
			{
				DoubleBuffered = true;

				SetStyle(ControlStyles.ResizeRedraw, true);
				SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
				SetStyle(ControlStyles.StandardClick, true);

				Enabled = true;
				Visible = true;

				UpdateStyles();
			}
		}

		public event EventHandler NeedUpdateUI;
		public event EventHandler<NodeSelectedEventArgs> NodeSelected;
		public event EventHandler<NeedLogEventArgs> NeedLog;
		public event EventHandler<FilterChangedEventArgs> FilterChanged;
		public event EventHandler<InfoLinkClickedEventArgs> InfoLinkClicked;

		/// <summary>
		/// Order matters here: setTags must build _rootNodes before the walk below can assign the
		/// initial states, and the cache refill must come after the states are set.
		/// </summary>
		public void Initialize(TagSelectionConfiguration configuration)
		{
			_showOpenNode = configuration.ShowOpenNode;
			_initialSelection = configuration.InitialSelection;

			// An Open selection needs the open branch. Without it the selection falls back to New,
			// so ShowOpenNode = false with InitialSelection = Open selects the first child of the
			// new-website root.
			if ((_initialSelection == InitialSelectionType.Open) && (!_showOpenNode))
			{
				_initialSelection = InitialSelectionType.New;
			}

			setTags(configuration.Tags);

			BackendNode selectedNode = null;

			BackendNodeIteratorHelper.IterateNodes(_rootNodes, (node) =>
			{
				if (DesignModeHelper.IsDesignMode == false)
				{
					Trace.TraceInformation($@"Knoten '{node?.UIName}' ({node?.NodeType}).");
				}

				if (node != null)
				{
					// Each node gets its state replaced outright. Only the matching node gets
					// Selected plus Expanded; every other node is reset to None. New matches the
					// node at Index 0 under the NewRoot node, which is the first tag node, or the
					// filter node when there are no tags.
					node.State = (_initialSelection switch
					{
						InitialSelectionType.Open => (node.NodeType == TagNodeType.Open) ? ItemState.Selected | ItemState.Expanded : ItemState.None,
						InitialSelectionType.New => ((node?.Parent != null) && (node.Parent.NodeType == TagNodeType.NewRoot) && (node.Index == 0)) ? ItemState.Selected | ItemState.Expanded : ItemState.None,
						_ => throw new ArgumentOutOfRangeException()
					});

					// The callback returns false for the node that was just selected and true
					// otherwise. selectedNode keeps that match for the ancestor expansion below.
					if (node.State.HasFlag(ItemState.Selected) == true)
					{
						selectedNode = node;
						return false;
					}

					return true;
				}

				return true;
			});

			// Expands every ancestor of the selected node, so the initial selection is visible
			// even when it sits two levels deep.
			for (var nParent = selectedNode?.Parent; nParent != null; nParent = nParent.Parent)
			{
				nParent.State |= ItemState.Expanded;
			}

			BackendNodeHelper.RefillCache(this, _rootNodes);

			// Reports the starting selection with no previous node. If nothing matched,
			// selectedNode is null and the call returns right after logging.
			notifyTagSelectedQuick(null, selectedNode, false);
		}

		protected override void OnDpiChangedAfterParent(EventArgs e)
		{
			base.OnDpiChangedAfterParent(e);

			HighDpiLogger.LogOnDpiChangedAfterParent(this, e);

			// Rebuilding node resources and caches before Refresh lets the repaint use sizes
			// scaled for the new DPI.
			recreateAll();
			Refresh();
		}

		private void recreateAll()
		{
			_dimensionsScaled = null;

			// Every node reference held in a field is recreated, including nodes that are also
			// reachable from _rootNodes. The cache is refilled only afterwards.
			_rootNodes?.ForEach(n => n.RecreateAll());
			_tagNodes?.ForEach(n => n.RecreateAll());
			_openNode?.RecreateAll();
			_browseNode?.RecreateAll();
			_newNode?.RecreateAll();
			_filterNode?.RecreateAll();
			_importNode?.RecreateAll();

			BackendNodeHelper.RefillCache(this, _rootNodes);
		}

		/// <summary>
		/// Replaces the whole tree on each call. Tags become level-1 nodes and their direct
		/// children become level-2 nodes. Indexes count per parent and start at 0.
		/// </summary>
		private void setTags(IEnumerable<INode<string>> tags)
		{
			int index = 0;
			_tagNodes = tags?.Select(tag =>
			{
				var result = new BackendNode
				{
					NodeType = TagNodeType.NewTag,
					IndentLevel = 1,
					Index = index++,
					State = ItemState.None,
					UIName = tag.Data,
					UnderlyingTag = tag
				};

				// Add children
				int childIndex = 0;
				// Only one level of tag children is turned into nodes. Any deeper descendants of a
				// child are not added.
				result.Children = tag.AllChildren.Nodes
					.Select(child => new BackendNode
					{
						NodeType = TagNodeType.NewTag,
						IndentLevel = 2,
						Index = childIndex++,
						State = ItemState.None,
						UIName = child.Data,
						UnderlyingTag = child,
						Parent = result
					})
					.ToArray();

				return result;
			})
			.ToArray();

			_importNode = new BackendNode
			{
				NodeType = TagNodeType.Import,
				IndentLevel = 0,
				State = ItemState.None,
				UIName = @"Website importieren"
			};

			// The text box, timer and their handlers are created only once. Later calls reuse
			// them, so the handlers are not attached a second time.
			if (_filterTextBox == null)
			{
				_filterTimer = new System.Windows.Forms.Timer
				{
					Interval = SystemInformation.MouseHoverTime
				};
				_filterTimer.Tick += (c, d) =>
				{
					_filterTimer.Stop();

					notifyNeedFilter();
					notifyNeedUpdateUI();
				};

				_filterTextBox = new MyButtonEdit();

				Controls.Add(_filterTextBox);

				_filterTextBox.Properties.NullValuePrompt = @"Suchen";
				// Shows the "Suchen" prompt even when the editor has focus, as long as the text is
				// empty.
				_filterTextBox.Properties.ShowNullValuePrompt = ShowNullValuePromptOptions.NullValue
					| ShowNullValuePromptOptions.EmptyValue
					| ShowNullValuePromptOptions.EditorFocused;

				_filterTextBox.Anchor = AnchorStyles.Right | AnchorStyles.Top | AnchorStyles.Left;
				_filterTextBox.Cursor = Cursors.Default;
				_filterTextBox.Properties.AllowFocused = false;

				// Button order is relied on elsewhere: index 0 is the clear button and index 1 is
				// the search button (see ButtonClick and doSelfUpdateUI).
				_filterTextBox.Properties.Buttons.Clear();
				var ebLeft = new EditorButton(ButtonPredefines.Glyph, string.Empty);
				ebLeft.ImageOptions.SvgImage = ProducerSkinManager.Instance.CurrentSkin.ExternalResources.MainRuntimeResourcesHolder.SmallErrorImage;
				ebLeft.ImageOptions.SvgImageSize = new Size(14, 14);
				ebLeft.ImageLocation = ImageLocation.MiddleCenter;
				ebLeft.ImageOptions.SvgImageColorizationMode = DevExpress.Utils.SvgImageColorizationMode.Full;
				ebLeft.ToolTip = @"Suche zurücksetzen";

				var ebRight = new EditorButton(ButtonPredefines.Glyph, string.Empty);
				ebRight.ImageOptions.SvgImage = ProducerSkinManager.Instance.CurrentSkin.ExternalResources.NewWebsiteWizard2ResourcesHolder.FilterGlass;
				ebRight.ImageOptions.SvgImageSize = new Size(13, 13);
				ebRight.ImageLocation = ImageLocation.MiddleCenter;
				ebRight.ImageOptions.SvgImageColorizationMode = DevExpress.Utils.SvgImageColorizationMode.Full;
				ebRight.ToolTip = @"Suchen";
				_filterTextBox.Properties.Buttons.AddRange(new[] { ebLeft, ebRight });

				_filterTextBox.PreviewKeyDown += (c, e) =>
				{
					// Marks Enter as an input key so it reaches the KeyDown handler instead of
					// being consumed by the form.
					e.IsInputKey = e.KeyCode == Keys.Enter;
				};
				_filterTextBox.KeyDown += (c, e) =>
				{
					// Any key press selects the filter node. Enter is also marked handled, which
					// stops it from propagating further.
					doSelectNode(_filterNode);
					e.Handled = e.KeyCode == Keys.Enter;
				};
				_filterTextBox.MouseMove += (c, args) =>
				{
					var ehi = ((ButtonEditViewInfo)_filterTextBox.GetViewInfo()).CalcHitInfo(args.Location);
					// Shows the text cursor only over the text area. The buttons keep the default
					// cursor.
					_filterTextBox.Cursor = ehi.HitTest == EditHitTest.Text ? Cursors.IBeam : Cursors.Default;
				};
				_filterTextBox.EditValueChanged += (c, d) =>
				{
					_filterTimer.Stop();

					if (_ignoreFilterEvents == false)
					{
						_filterTimer.Start();
					}
				};
				// A button click reports at once instead of waiting for the timer, so the pending
				// tick is cancelled first.
				_filterTextBox.ButtonClick += (c, args) =>
				{
					_filterTimer.Stop();

					if (args.Button.Index == 0)
					{
						clearSearch();
					}
					else
					{
						doSearch();
					}

					notifyNeedUpdateUI();
				};
				_filterTextBox.Enter += (c, d) =>
				{
					doSelectNode(_filterNode);
				};
				_filterTextBox.Click += (c, d) =>
				{
					doSelectNode(_filterNode);
				};

				_filterTextBox.LocationChanged += (c, d) =>
				{
					notifyLog($@"Filter text box pos/location: {_filterTextBox.ClientRectangle}");
				};

				_filterTextBox.SizeChanged += (c, d) =>
				{
					notifyLog($@"Filter text box pos/location: {_filterTextBox.ClientRectangle}");
				};
			}

			// The open branch is two levels deep: "Öffnen" at level 0 with the browse node as its
			// only child.
			if (_showOpenNode == true)
			{
				_browseNode = new BackendNode
				{
					NodeType = TagNodeType.OpenBrowse,
					IndentLevel = 1,
					UIName = @"Durchsuchen",
					State = ItemState.None,
					InfoIconCommand = @"new-website-wizard-browse"
				};

				_openNode = new BackendNode
				{
					NodeType = TagNodeType.Open,
					IndentLevel = 0,
					UIName = @"Öffnen",
					State = ItemState.None,
					Children = new[] { _browseNode }
				};
				_browseNode.Parent = _openNode;
			}

			// The filter node is drawn as the hosted text box instead of text. It goes right after
			// the tags, so with three tags the filter gets Index 3 and the import node Index 4.
			_filterNode = new BackendNode
			{
				NodeType = TagNodeType.NewFilter,
				IndentLevel = 1,
				UIName = string.Empty,
				State = ItemState.None,
				AssociatedControl = _filterTextBox,
				Index = _tagNodes?.Length ?? 0
			};
			// Without tags the children list stays null, so the new-website root is not created in
			// this call.
			var children = _tagNodes?.ToList();
			if (children != null)
			{
				children.Add(_filterNode);
				children.Add(_importNode);

				_importNode.Index = _filterNode.Index + 1;
				_importNode.IndentLevel = _filterNode.IndentLevel;

				_newNode = new BackendNode
				{
					NodeType = TagNodeType.NewRoot,
					IndentLevel = 0,
					UIName = @"Neue Website erstellen",
					State = ItemState.None,
					Children = children.ToArray()
				};
				// Each child gets its parent link set here, after _newNode exists. This covers the
				// filter and import nodes as well as the tags.
				children.ForEach(node => node.Parent = _newNode);
			}

			_rootNodes = _showOpenNode == true ? new[] { _openNode, _newNode } : new[] { _newNode };

			BackendNodeHelper.RefillCache(this, _rootNodes);

			Invalidate();
			Update();
		}

		private void notifyLog(string text)
		{
			NeedLog?.Invoke(this, new NeedLogEventArgs(text));
		}

		/// <summary>
		/// Does nothing unless the filter node is selected. This means timer ticks that arrive
		/// after another node was chosen do not report a filter.
		/// </summary>
		private void notifyNeedFilter()
		{
			if (SelectedNodeType == TagNodeType.NewFilter)
			{
				// A filter counts as active when the trimmed text has at least one character. For
				// example, "  a " is active and "   " is not.
				_isFilterActive = _filterTextBox?.Text.Trim().Length >= _minimumCharactersForSearch;

				notifyLog($@"Need filter. Filter active = {_isFilterActive}, filter text = '{_filterTextBox?.Text.Trim()}'.");

				FilterChanged?.Invoke(this, new FilterChangedEventArgs(_filterTextBox?.Text.Trim() ?? string.Empty, _isFilterActive));

				Invalidate();
				Update();
			}
		}

		private void doSearch()
		{
			notifyNeedFilter();
		}

		private void clearSearch()
		{
			if (_filterTextBox?.Text.Trim().Length > 0)
			{
				// Saves and restores the flag, so a call made while it is already set leaves it
				// set.
				var save = _ignoreFilterEvents;
				{
					_ignoreFilterEvents = true;
					_filterTextBox.Text = string.Empty;
				}
				_ignoreFilterEvents = save;

				// Reports the cleared filter right away, because the text change above was kept
				// from starting the timer.
				notifyNeedFilter();

				Invalidate();
				Update();
			}
		}

		public void SelectNodeByUniqueID(Guid uniqueID)
		{
			var hitNode = BackendNodeIteratorHelper.FindNode(_rootNodes, (node) => node.UniqueID == uniqueID);

			doSelectNode(hitNode);
		}

		public void SelectNodeByType(TagNodeType type)
		{
			var hitNode = BackendNodeIteratorHelper.FindNode(_rootNodes, (node) => node.NodeType == type);

			doSelectNode(hitNode);
		}

		/// <summary>
		/// Finds the first node carrying Selected, searching from the roots. It is null before
		/// Initialize or when nothing is selected.
		/// </summary>
		internal BackendNode SelectedNode => BackendNodeIteratorHelper.FindNode(_rootNodes, node => node.State.HasFlag(ItemState.Selected));

		public TagNodeType? SelectedNodeType => SelectedNode?.NodeType;

		/// <summary>
		/// Builds the tag path of the selected node through BackendNodeHelper, searching the tree
		/// the same way as SelectedNode.
		/// </summary>
		public string SelectedTag => BackendNodeHelper.BuildFullTagPath(BackendNodeIteratorHelper.FindNode(_rootNodes, (node) => node.State.HasFlag(ItemState.Selected)));

		private void notifyInfoLinkClicked(BackendNode node)
		{
			notifyLog($@"Infolink clicked. Node = {BackendNodeHelper.Dump(node)}.");

			// A node without an info command reports an empty string instead of null.
			var ea = new InfoLinkClickedEventArgs(node.InfoIconCommand ?? string.Empty);
			InfoLinkClicked?.Invoke(this, ea);
		}

		/// <summary>
		/// onlyClicked is true only when the browse node is clicked while the open node is already
		/// selected. In that case node states are left unchanged.
		/// </summary>
		private void notifyTagSelectedQuick(BackendNode previouslySelectedNode, BackendNode node, bool onlyClicked)
		{
			notifyLog($@"Tag selected. Node = {BackendNodeHelper.Dump(node)}.");

			if (node == null)
			{
				return;
			}

			// Choosing any node other than the filter node turns the filter off and empties the
			// search box.
			if (node.NodeType != TagNodeType.NewFilter)
			{
				_isFilterActive = false;
				if (_filterTextBox != null)
				{
					_filterTextBox.Text = null;
				}
			}

			// The event carries the previous and new unique IDs, the full tag path, the number of
			// direct children (0 when there are none), the node type and the click flag.
			var ea = new NodeSelectedEventArgs(previouslySelectedNode?.UniqueID, node.UniqueID, BackendNodeHelper.BuildFullTagPath(node) ?? string.Empty, node.Children?.Length ?? 0, node.NodeType, onlyClicked);
			NodeSelected?.Invoke(this, ea);

			Invalidate();
			Update();
		}

		private void notifyNeedUpdateUI()
		{
			NeedUpdateUI?.Invoke(this, EventArgs.Empty);

			// Outside listeners are notified first, then the control's own search buttons are
			// refreshed.
			doSelfUpdateUI();
		}

		private void doSelfUpdateUI()
		{
			if (_filterTextBox != null)
			{
				// With text of at least one trimmed character the clear button is visible and the
				// search button is enabled; otherwise the clear button is hidden and the search
				// button is disabled.
				_filterTextBox.Properties.Buttons[0].Visible = _filterTextBox.Text.Trim().Length >= _minimumCharactersForSearch;
				_filterTextBox.Properties.Buttons[1].Enabled = _filterTextBox.Text.Trim().Length >= _minimumCharactersForSearch;
			}
		}

		protected override void OnPaintBackground(PaintEventArgs args)
		{
			base.OnPaintBackground(args);
			if (DesignModeHelper.IsDesignMode == false)
			{
				args.Graphics.FillRectangle(ProducerSkinManager.Instance.GetUntranslatedBrush(ProducerSkinManager.Instance.CurrentSkin.NewWebsiteWizard2TagSelectionAppearanceInfos.CanvasBackgroundColor), args.ClipRectangle);
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			// In the designer there is no node tree, so only a dashed outline inset by the padding
			// is drawn.
			if (DesignModeHelper.IsDesignMode == true)
			{
				using var hatch = new HatchBrush(HatchStyle.DashedVertical, SystemColors.ControlDark);
				using var pen = new Pen(hatch);
				var rect = new Rectangle(ClientRectangle.Left + Padding.Left, ClientRectangle.Top + Padding.Top, ClientRectangle.Width - Padding.Horizontal, ClientRectangle.Height - Padding.Vertical);

				rect.Inflate(-1, -1);

				e.Graphics.DrawRectangle(pen, rect);
			}
			else
			{
				var skin = ProducerSkinManager.Instance.CurrentSkin;
				var ais = skin.NewWebsiteWizard2TagSelectionAppearanceInfos;

				e.Graphics.FillRectangle(ProducerSkinManager.Instance.GetUntranslatedBrush(ais.CanvasBackgroundColor), e.ClipRectangle);

				var penVSep = ProducerSkinManager.Instance.GetUntranslatedPen(ais.HorizontalSeparatorColor, 1);

				// Draws a one-pixel separator along the right edge. The selection marker below is
				// drawn against this edge.
				e.Graphics.DrawLine(penVSep, ClientRectangle.Width - 1, ClientRectangle.Y, ClientRectangle.Width - 1, ClientRectangle.Height);

				var sff = new StringFormat(StringFormatFlags.NoWrap)
				{
					Trimming = StringTrimming.EllipsisCharacter
				};

				BackendNodeIteratorHelper.IterateNodes(_rootNodes, (node) =>
				{
					// The lambda returns nothing here, so the walk covers the tree for painting.
					// Each node is either drawn, repositioned as a hosted control, or has its
					// control hidden.
					if (BackendNodeHelper.IsVisible(node))
					{
						bool sel = node.State.HasFlag(ItemState.Selected);
						if (node.AssociatedControl == null)
						{
							bool hasChildren = BackendNodeHelper.HasChildren(node);

							bool hover = node.State.HasFlag(ItemState.Hover);
							bool expanded = node.State.HasFlag(ItemState.Expanded);
							bool infoIconHover = node.State.HasFlag(ItemState.InfoIconHover);

							// The text color gives selection priority over hover. The info icon
							// has its own hover color, so the icon can light up on its own.
							var color = sel == true ? ais.TextColorSelected : hover == true ? ais.TextColorHover : ais.TextColorNormal;
							var colorIcn = infoIconHover == true ? ais.TextColorHover : ais.TextColorNormal;

							var img = hasChildren == false ? null : expanded == true ? skin.ExternalResources.NewWebsiteWizard2ResourcesHolder.ArrowOpen : skin.ExternalResources.NewWebsiteWizard2ResourcesHolder.ArrowClosed;

							// Only indent levels 0 to 2 have fonts. Any other level throws here
							// while painting.
							var font = node.IndentLevel switch
							{
								0 => ais.RootFont,
								1 => ais.ChildFont,
								2 => ais.ChildChildFont,
								_ => throw new ArgumentOutOfRangeException(nameof(node.IndentLevel), node.IndentLevel, null)
							};
							var sz = e.Graphics.MeasureString(node.UIName, font ?? Font, ClientSize, sff);

							sz = HighDpiTools.CheckAdjustForDpiError(sz, e.Graphics, this);

							// Clamps the measured text to the cached text rectangle. The NoWrap
							// and ellipsis format then trims longer names instead of letting them
							// overflow.
							if (sz.Width > node.Cache.TextRect.Width)
							{
								sz.Width = node.Cache.TextRect.Width;
							}

							// Centers the text vertically in the cached rectangle. For example,
							// with a 24 px rectangle and 16 px text, the top moves down by 4 px.
							var rect = new Rectangle(node.Cache.TextRect.Left,
											(int)(node.Cache.TextRect.Top + (node.Cache.TextRect.Height - sz.Height) / 2),
											(int)sz.Width,
											(int)sz.Height);
							using var fnt = HighDpiTools.CreateFontHighDpiFixerHolder(font ?? Font, e.Graphics, this);
							e.Graphics.DrawString(node.UIName,
									fnt.Font,
									ProducerSkinManager.Instance.GetUntranslatedBrush(color),
									new RectangleF(rect.Left, rect.Top, rect.Width + 2, rect.Height + 2), sff);

							// Info icon
							// ---------
							if (node.HasInfoIcon() == true)
							{
								using var imgResized = ImageColorizingHelper.ColorizeImage(skin.ExternalResources.NewWebsiteWizard2ResourcesHolder.InfoIcon, colorIcn, dimensionsScaled.InfoImageSize, null);
								e.Graphics.DrawImage(imgResized, node.Cache.InfoIconRect, 0, 0, dimensionsScaled.InfoImageSize.Width, dimensionsScaled.InfoImageSize.Height, GraphicsUnit.Pixel);
							}

							if (img != null)
							{
								using var imgResized = ImageColorizingHelper.ColorizeImage(img, color, dimensionsScaled.ArrowImageSize, null);
								e.Graphics.DrawImage(imgResized, node.Cache.ArrowRect, 0, 0, dimensionsScaled.ArrowImageSize.Width, dimensionsScaled.ArrowImageSize.Height, GraphicsUnit.Pixel);
							}
						}
						else
						{
							// Nodes that host a control place that control over their cached text
							// rectangle and make it visible, instead of drawing their own text.
							node.AssociatedControl.Location = node.Cache.TextRect.Location;
							node.AssociatedControl.Size = node.Cache.TextRect.Size;
							node.AssociatedControl.Visible = true;
						}

						if (sel == true)
						{
							var brush = ProducerSkinManager.Instance.GetUntranslatedBrush(ais.SelectedItemOnHorizontalSeparatorColor);

							// Makes the right-edge marker taller than the row. For example, with a
							// 30 px main height and a 20 px row, the offset is 5. If the minimum
							// is 8, the offset becomes 8 and the marker is 30 + 16 = 46 px tall.
							int selectYOffsetLarger = (dimensionsScaled.SelectionRectHeightMain - node.Cache.ClientRectangle.Height) / 2;

							if (selectYOffsetLarger < dimensionsScaled.SelectionYMinimumAddSize)
							{
								selectYOffsetLarger = dimensionsScaled.SelectionYMinimumAddSize;
							}

							int selWidth = dimensionsScaled.SelectionIndicatorWidth;

							e.Graphics.FillRectangle(brush, ClientRectangle.Width - selWidth, node.Cache.ClientRectangle.Y - selectYOffsetLarger + node.Cache.SelectionOffsetY, selWidth,
									dimensionsScaled.SelectionRectHeightMain + selectYOffsetLarger * 2);
						}
					}
					else
					{
						// Keeps the hosted text box hidden whenever its node is not visible, for
						// example while the new-website branch is collapsed.
						if (node.AssociatedControl != null)
						{
							node.AssociatedControl.Visible = false;
						}
					}
				});
			}

			// Refreshes the search buttons on every paint, so their state follows the current text
			// even without a timer tick.
			doSelfUpdateUI();

			base.OnPaint(e);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);

			if (DesignModeHelper.IsDesignMode == false)
			{
				// Hit testing takes the screen position from MousePosition and the root nodes. The
				// helper returns the hit node and whether the point is on its info icon.
				var hitInfo = HitTestHelper.HitTest(this, MousePosition, _rootNodes);

				BackendNodeIteratorHelper.IterateNodes(_rootNodes, (BackendNode node) =>
				{
					// Hover goes to exactly the hit node, and all other nodes lose both hover
					// flags. The cursor becomes a hand only over an info icon.
					if ((hitInfo?.HitNode != null) && (hitInfo.HitNode == node))
					{
						node.State |= ItemState.Hover;

						if (hitInfo.IsOnInfoIcon == true)
						{
							node.State |= ItemState.InfoIconHover;
							Cursor = Cursors.Hand;
						}
						else
						{
							node.State &= ~ItemState.InfoIconHover;
							Cursor = Cursors.Default;
						}
					}
					else
					{
						node.State &= ~ItemState.Hover;
						node.State &= ~ItemState.InfoIconHover;
					}
				});

				Invalidate();
				Update();
			}
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			if (DesignModeHelper.IsDesignMode == false)
			{
				// Hover is cleared on the root nodes and on the import node, and the cursor is
				// reset.
				_rootNodes?.ForEach(tag =>
				{
					tag.State &= ~ItemState.Hover;
				});
				if (_importNode != null)
				{
					_importNode.State &= ~ItemState.Hover;
				}

				Cursor = Cursors.Default;

				Invalidate();
				Update();
			}
		}

		protected override void OnMouseClick(MouseEventArgs e)
		{
			base.OnMouseClick(e);
			if (DesignModeHelper.IsDesignMode == false)
			{
				var hitInfo = HitTestHelper.HitTest(this, MousePosition, _rootNodes);
				var hitNode = hitInfo?.HitNode;

				// A click on an info icon only raises InfoLinkClicked and leaves the selection
				// unchanged.
				if ((hitInfo != null) && (hitInfo.IsOnInfoIcon == true))
				{
					if (hitNode != null)
					{
						notifyInfoLinkClicked(hitNode);
					}

					return;
				}

				// Clicking the new-website root selects its first child instead of the root, when
				// it has one.
				if (hitNode != null && hitNode.NodeType == TagNodeType.NewRoot)
				{
					var childTag = hitNode.Children?.FirstOrDefault();

					if (childTag != null)
					{
						hitNode = childTag;
					}
				}

				if (hitNode != null && hitNode.NodeType == TagNodeType.OpenBrowse)
				{
					// Wir wollen speziell auf 'Durchsuchen' geklickt haben.
					var selectedNode = SelectedNode;
					// Clicking browse while its open parent is selected raises NodeSelected with
					// onlyClicked set. The selection states stay as they are.
					if (selectedNode?.NodeType == TagNodeType.Open)
					{
						notifyTagSelectedQuick(selectedNode, hitNode, true);
						return;
					}
				}

				doSelectNode(hitNode);
			}
		}

		private void doSelectNode(BackendNode hitNode)
		{
			if (hitNode == null)
			{
				return;
			}

			var previouslySelectedNode = SelectedNode;

			// Re-selecting the current node raises no event and triggers no repaint.
			if (BackendNodeHelper.IsSame(hitNode, previouslySelectedNode) == true)
			{
				// Selection hasn't changed.
				return;
			}

			// Clears Selected and Expanded on every other node, so only the new selection and,
			// through the loop below, its ancestors stay expanded.
			BackendNodeIteratorHelper.IterateNodes(_rootNodes, (BackendNode node) =>
			{
				if (hitNode == node)
				{
					node.State |= ItemState.Selected;
					if (BackendNodeHelper.HasChildren(node))
					{
						node.State |= ItemState.Expanded;
					}
				}
				else
				{
					node.State &= ~ItemState.Selected;
					node.State &= ~ItemState.Expanded;
				}
			});

			for (var nParent = hitNode.Parent; nParent != null; nParent = nParent.Parent)
			{
				nParent.State |= ItemState.Expanded;
			}

			// Focus moves to the control itself except when the filter node is chosen. In that
			// case the text box keeps focus for typing.
			if (hitNode.NodeType != TagNodeType.NewFilter)
			{
				Select();
			}

			// The cache is refilled after the expansion flags change, since expanding and
			// collapsing changes which nodes are shown and where they sit.
			BackendNodeHelper.RefillCache(this, _rootNodes);

			Invalidate();
			Update();

			notifyTagSelectedQuick(previouslySelectedNode, hitNode, false);
		}
	}
}
