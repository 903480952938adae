/*
 * BarManager that changes its setup only outside design mode. At construction it enables glyph
 * skinning, and once loaded it turns on full menus with system menu animation. It also supplies
 * its own factories: MyBarSelectionInfo, which turns off selection animation, and
 * MyNormalBarManagerHelpers, which builds view info for popup container forms. In design mode each
 * factory returns the base object instead.
 */
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.DPI.Internal;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Forms;
using DevExpress.XtraBars.Styles;
using DevExpress.XtraBars.Utils;
using DevExpress.XtraBars.ViewInfo;
using NorvoFen.ExtendedControls.Core.General;
using NorvoFen.ExtendedControls.Core.Skinning.CustomRibbon;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomBar
{
    [DXToolboxItem(true)]
    [ProvideProperty("PopupContextMenu", typeof(Control))]
    public class MyBarManager : DevExpress.XtraBars.BarManager
    {
        public MyBarManager()
        {
            initialize();
        }
        public MyBarManager(IContainer container) : base(container)
        {
            initialize();
        }
 
        protected override void OnLoaded()
        {
            base.OnLoaded();
            if (!DesignModeHelper.IsDesignMode)
            {
                // These are assigned after base.OnLoaded, so they overwrite any value set for them
                // before loading.
                this.ShowFullMenus = true;
                this.MenuAnimationType = AnimationType.System;
            }
        }

        private void initialize()
        {
            if (!DesignModeHelper.IsDesignMode)
            {
                this.AllowGlyphSkinning = true;
            }
        }

        protected override BarSelectionInfo CreateSelectionInfo()
        {
            if (DesignModeHelper.IsDesignMode)
            {
                return base.CreateSelectionInfo();
            }

            return new MyBarSelectionInfo(this);
        }

        protected override BarManagerHelpers CreateHelpers()
        {
            if (DesignModeHelper.IsDesignMode)
            {
                return base.CreateHelpers();
            }
            return new MyNormalBarManagerHelpers(this);
        }

        protected override BarManagerPaintStyle PaintStyle => base.PaintStyle;
    }
}
