// Stand-in for DevExpress.XtraEditors.Registrator: the table that maps an editor's type name to its
// control, repository item, view info and painter types, so an editor creates its parts by name.
using System.Collections.ObjectModel;
using System.Drawing;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;

namespace DevExpress.XtraEditors.Registrator
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class UserRepositoryItemAttribute : Attribute
    {
        public UserRepositoryItemAttribute(string registerMethodName) { RegisterMethodName = registerMethodName; }
        public string RegisterMethodName { get; }
    }

    public class EditorClassInfo
    {
        public EditorClassInfo(string name, Type editorType, Type propertiesType, Type viewInfoType, BaseEditPainter painter, bool designTimeVisible)
            : this(name, editorType, propertiesType, viewInfoType, painter, designTimeVisible, null, null) { }

        public EditorClassInfo(string name, Type editorType, Type propertiesType, Type viewInfoType, BaseEditPainter painter, bool designTimeVisible, Image image)
            : this(name, editorType, propertiesType, viewInfoType, painter, designTimeVisible, image, null) { }

        public EditorClassInfo(string name, Type editorType, Type propertiesType, Type viewInfoType, BaseEditPainter painter, bool designTimeVisible, Image image, Type accessibleType)
        {
            Name = name; EditorType = editorType; PropertiesType = propertiesType; ViewInfoType = viewInfoType;
            Painter = painter; DesignTimeVisible = designTimeVisible; Image = image; AccessibleType = accessibleType;
        }

        public string Name { get; }
        public Type EditorType { get; }
        public Type PropertiesType { get; }
        public Type ViewInfoType { get; }
        public BaseEditPainter Painter { get; }
        public bool DesignTimeVisible { get; }
        public Image Image { get; }
        public Type AccessibleType { get; }

        public virtual RepositoryItem CreateRepositoryItem() => (RepositoryItem)Activator.CreateInstance(PropertiesType);

        /// <summary>Builds the view info type registered for the editor, for the given item.</summary>
        public virtual BaseEditViewInfo CreateViewInfo(RepositoryItem item) => (BaseEditViewInfo)Activator.CreateInstance(ViewInfoType, item);
    }

    /// <summary>Registered editors; a name added again replaces the earlier entry.</summary>
    public class EditorClassInfoCollection : Collection<EditorClassInfo>
    {
        public EditorClassInfo this[string name] => this.LastOrDefault(i => string.Equals(i.Name, name, StringComparison.Ordinal));
        public bool Contains(string name) => this[name] != null;
        public int IndexOf(string name) { for (var i = 0; i < Count; i++) if (this[i].Name == name) return i; return -1; }

        protected override void InsertItem(int index, EditorClassInfo item)
        {
            var existing = IndexOf(item.Name);
            if (existing >= 0) { SetItem(existing, item); return; }
            base.InsertItem(index, item);
        }
    }

    public class EditorRegistrationInfo
    {
        public static EditorRegistrationInfo Default { get; } = new EditorRegistrationInfo();

        private EditorRegistrationInfo()
        {
            Editors.Add(new EditorClassInfo("TextEdit", typeof(TextEdit), typeof(RepositoryItemTextEdit), typeof(TextEditViewInfo), new TextEditPainter(), true));
            Editors.Add(new EditorClassInfo("ButtonEdit", typeof(ButtonEdit), typeof(RepositoryItemButtonEdit), typeof(ButtonEditViewInfo), new ButtonEditPainter(), true));
            Editors.Add(new EditorClassInfo("CheckEdit", typeof(CheckEdit), typeof(RepositoryItemCheckEdit), typeof(CheckEditViewInfo), new CheckEditPainter(), true));
            Editors.Add(new EditorClassInfo("MemoEdit", typeof(MemoEdit), typeof(RepositoryItemMemoEdit), typeof(MemoEditViewInfo), new MemoEditPainter(), true));
            Editors.Add(new EditorClassInfo("SpinEdit", typeof(SpinEdit), typeof(RepositoryItemSpinEdit), typeof(BaseSpinEditViewInfo), new ButtonEditPainter(), true));
            Editors.Add(new EditorClassInfo("ComboBoxEdit", typeof(ComboBoxEdit), typeof(RepositoryItemComboBox), typeof(ComboBoxViewInfo), new ButtonEditPainter(), true));
            Editors.Add(new EditorClassInfo("DateEdit", typeof(DateEdit), typeof(RepositoryItemDateEdit), typeof(DateEditViewInfo), new ButtonEditPainter(), true));
            Editors.Add(new EditorClassInfo("HyperLinkEdit", typeof(HyperLinkEdit), typeof(RepositoryItemHyperLinkEdit), typeof(HyperLinkEditViewInfo), new HyperLinkEditPainter(), true));
            Editors.Add(new EditorClassInfo("PopupContainerEdit", typeof(PopupContainerEdit), typeof(RepositoryItemPopupContainerEdit), typeof(PopupContainerEditViewInfo), new ButtonEditPainter(), true));
            Editors.Add(new EditorClassInfo("CheckedComboBoxEdit", typeof(CheckedComboBoxEdit), typeof(RepositoryItemCheckedComboBoxEdit), typeof(PopupContainerEditViewInfo), new ButtonEditPainter(), true));
            Editors.Add(new EditorClassInfo("TokenEdit", typeof(TokenEdit), typeof(RepositoryItemTokenEdit), typeof(TokenEditViewInfo), new TokenEditPainter(), true));
            Editors.Add(new EditorClassInfo("ProgressBarControl", typeof(ProgressBarControl), typeof(RepositoryItemProgressBar), typeof(ProgressBarViewInfo), new ProgressBarPainter(), true));
            Editors.Add(new EditorClassInfo("MarqueeProgressBarControl", typeof(MarqueeProgressBarControl), typeof(RepositoryItemMarqueeProgressBar), typeof(MarqueeProgressBarViewInfo), new ProgressBarPainter(), true));
            Editors.Add(new EditorClassInfo("TrackBarControl", typeof(TrackBarControl), typeof(RepositoryItemTrackBar), typeof(TrackBarViewInfo), new TrackBarPainter(), true));
            Editors.Add(new EditorClassInfo("ZoomTrackBarControl", typeof(ZoomTrackBarControl), typeof(RepositoryItemZoomTrackBar), typeof(TrackBarViewInfo), new TrackBarPainter(), true));
        }

        public EditorClassInfoCollection Editors { get; } = new EditorClassInfoCollection();
    }
}
