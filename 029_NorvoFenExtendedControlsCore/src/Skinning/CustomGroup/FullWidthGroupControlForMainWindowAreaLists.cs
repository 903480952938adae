/*
 * Group control with zero padding and an upper-cased caption in the font from the skin
 * configuration. Outside the designer it swaps in a chain of custom painters. CreatePainter
 * returns the object painter, and that painter's GetBorderPainter returns the border painter. Both
 * painters take the element name the base picked for the current state, prefix it with
 * "RalvenorMainWindowAreaList" and use the element of that name from the same skin provider. The
 * caption and panel therefore draw with the matching prefixed skin elements.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Internal;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomGroup
{
    public class MyGroupControlForMainWindowAreaLists :GroupControl
    {
        /// <summary>
        /// Zero on every side. DefaultPadding and the Padding getter return it, and every Padding
        /// set writes it to base.Padding, so the padding stays zero.
        /// </summary>
        static readonly Padding DefPadding = new Padding(0,0,0,0);

        #region CONSTRUCTOR
        public MyGroupControlForMainWindowAreaLists()
            : base()
        {
            // The font is read from the shared skin configuration once, at construction. UseFont
            // must also be set, or the caption keeps the skin's default font.
            AppearanceCaption.Font = ProducerSkinManager.Instance.Common.DialogNormalControlFont;
            AppearanceCaption.Options.UseFont = true;
            // The handler is static and reads only the event arguments, so it keeps no
            // per-instance state.
            CustomDrawCaption += new GroupCaptionCustomDrawEventHandler(MyGroupControl_CustomDrawCaption);
        }

        /// <summary>
        ///   Draws the caption in upper case and widens its text bounds.
        /// </summary>
        static private void MyGroupControl_CustomDrawCaption(object sender, GroupCaptionCustomDrawEventArgs e)
        {
            // Upper-cases the caption held in this draw's info object.
            e.Info.Caption = e.Info.Caption.ToUpperInvariant();
            Rectangle r = e.Info.TextBounds;
            // Left, top and height are kept, and the width is scaled by 1.3 and truncated. For
            // example, a text box 100 px wide becomes 130 px.
            e.Info.TextBounds = new Rectangle(r.Left, r.Top, (int)(r.Width * 1.3f), r.Height);
        }
        #endregion


        protected override Padding DefaultPadding
        {
            get {return DefPadding;}
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public new Padding Padding
        {
            get {return DefPadding;}
            // Nothing will be below, in effect.
            set
            {
                // Whatever value is assigned, base.Padding is reset to DefPadding. Values set in
                // the designer or in code therefore change nothing.
                base.Padding = DefPadding;
            }
        }
        /// <summary>
        ///   Hides the Caption shadow appearance property.
        ///   This allows to let the user edit Appearance.BackColor. as we want.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override DevExpress.Utils.AppearanceObject AppearanceCaption
        {
            // Only the getter is overridden. The attributes hide it from the property grid and
            // IntelliSense and keep it out of serialization, while runtime code still reaches the
            // base appearance.
            get {return base.AppearanceCaption;}
        }


        #region DEFINING INNER GROUP CONTROL 
        /// <summary>
        /// Replaces the default painter outside of design mode.
        /// </summary>
        protected override DevExpress.Utils.Drawing.ObjectPainter CreatePainter()
        {
            // The designer keeps the stock painter, so the prefixed skin elements are looked up
            // only at runtime.
            if(DesignModeHelper.IsDesignMode)
            {
                return base.CreatePainter();
            }
            else
            {
                // The active look-and-feel of the cast UserLookAndFeel becomes the skin provider.
                // The border painter created through GetBorderPainter uses it as well.
                return new MySkinGroupObjectPainterForMainWindowAreaLists(this, ((UserLookAndFeel)this.LookAndFeel).ActiveLookAndFeel);
            }
        }
        #endregion

    }

    #region CUSTOM BORDER PAINTER CLASS
    /// <summary>
    /// Custom border painter
    /// </summary>
    public class MySkinGroupBorderPainterForMainWindowAreaLists : DevExpress.Utils.Drawing.SkinGroupBorderPainter
    {
        /// <summary>
        /// ctor
        /// </summary>
        public MySkinGroupBorderPainterForMainWindowAreaLists(DevExpress.Utils.Drawing.SkinGroupObjectPainter groupPainter, DevExpress.Skins.ISkinProvider provider)
            : base(groupPainter, provider)
        {
        }

        protected override DevExpress.Skins.SkinElement GetPanelSkinElement(DevExpress.Utils.Drawing.GroupObjectInfoArgs info)
        {
            SkinElement element = base.GetPanelSkinElement(info);
            // Takes the base panel element for this state and fetches the element with the
            // prefixed name from the common skin of the same provider.
            var result = CommonSkins.GetSkin(Provider)["RalvenorMainWindowAreaList" + element.ElementName];
            return result;
        }
    }
    #endregion

    #region DEFINING NEW SkinGroupObjectPainter
    public class MySkinGroupObjectPainterForMainWindowAreaLists : DevExpress.Utils.Drawing.SkinGroupObjectPainter
    {
        /// <summary>
        /// ctor
        /// </summary>
        public MySkinGroupObjectPainterForMainWindowAreaLists(DevExpress.Utils.Drawing.IPanelControlOwner owner, DevExpress.Skins.ISkinProvider provider, string groupPanelSkinElementName)
            : base(owner, provider, groupPanelSkinElementName)
        {
        }

        /// <summary>
        /// ctor
        /// </summary>
        public MySkinGroupObjectPainterForMainWindowAreaLists(DevExpress.Utils.Drawing.IPanelControlOwner owner, DevExpress.Skins.ISkinProvider provider)
            : base(owner, provider)
        {
        }


        #region PAINTER INFO

        #region APPEARANCE 
        public override DevExpress.Utils.AppearanceDefault DefaultAppearanceCaption
        {
            get
            {
                DevExpress.Utils.AppearanceDefault apperance = new DevExpress.Utils.AppearanceDefault();
                // A fresh AppearanceDefault is filled only from the prefixed top-caption element
                // of the current skin.
                return GetSkin()["RalvenorMainWindowAreaList" + CommonSkins.SkinGroupPanelCaptionTop].Apply(apperance);
            }
        }
        #endregion


        protected override DevExpress.Skins.SkinElement GetPanelCaptionSkinElement(GroupObjectInfoArgs info)
        {
            SkinElement element = base.GetPanelCaptionSkinElement(info);
            // Same prefixing as the panel element in the border painter, here applied to the
            // caption element.
            var result = CommonSkins.GetSkin(Provider)["RalvenorMainWindowAreaList" + element.ElementName];
            return result;
        }

        protected override DevExpress.Utils.Drawing.ObjectPainter GetBorderPainter(ObjectInfoArgs e)
        {
            if(DesignModeHelper.IsDesignMode)
            {
                return base.GetBorderPainter(e);
            }
            else
            {
                // Each call creates a new border painter and passes this painter and its provider.
                return new MySkinGroupBorderPainterForMainWindowAreaLists(this, Provider);
            }
        }
        #endregion
    }
    #endregion
}
