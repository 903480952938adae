/*
 * Wraps a DevExpress AdornerUIManager that shows one guide per configured item on an owner form.
 * SetAdornerGuidFlyoutControls must run once, before any other member, because it builds the inner
 * manager; a second call throws. When the form is shown, a counter persisted under the set's key
 * decides whether the guides open automatically. Each guide's flyout content is created on first
 * selection and told which manager owns it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.VisualEffects;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.WinForms.Common;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomAdorner
{
    public class MyAdornerUIManager
    {
        /// <summary>
        /// Kept in the same order as Items, so the first and last entries are the ends of
        /// navigation.
        /// </summary>
        private readonly List<Guide> _guides = new List<Guide>();
        private AdornerUIManager _actualManager;
        private AdornderFlyoutControlSetInformation _info;
        private bool _didInitialize;

        public void SetAdornerGuidFlyoutControls(AdornderFlyoutControlSetInformation info)
        {
            _info = info;
            _info.OwnerForm.Shown += new EventHandler((c, d) =>
            {
                if (_info.AutoShowOnFirstAppearance)
                {
                    // With FirstShowCount 2, stored counts 0, 1 and 2 pass and are incremented, so
                    // automatic showing stops once 3 is stored. AlwayShow skips the limit but
                    // still increments the counter.
                    int value = ConvertHelper.ToInt32(Zeta.VoyagerLibrary.Core.Tools.Storage.PersistanceHelper
                        .RestoreValue(_info.UniqueKey + ".ShowCount"));
                    if (_info.AlwayShow || value <= _info.FirstShowCount)
                    {
                        Zeta.VoyagerLibrary.Core.Tools.Storage.PersistanceHelper.SaveValue(
                            _info.UniqueKey + ".ShowCount", value + 1);
                        // ShowFirstGuide is handed to FormHelper.InvokeNonBlockingOnUiThread
                        // rather than called inside the Shown handler.
                        FormHelper.InvokeNonBlockingOnUiThread(_info.OwnerForm, new Action(ShowFirstGuide));
                    }
                }
            });

            initialize();
        }

        public int GuidesCount => _guides.Count;

        public void ShowFirstGuide() => _actualManager.ShowGuides = DefaultBoolean.True;

        public void CloseGuides() => _actualManager.ShowGuides = DefaultBoolean.False;

        public bool CanSelectNextOrPrevGuide() => _guides.Count > 1;

        /// <summary>
        /// Both navigation methods do nothing when the matching Can method refuses, for example at
        /// either end or with no selection.
        /// </summary>
        public void SelectPreviousGuide()
        {
            if (CanSelectPrevGuide())
            {
                _actualManager.SelectPrev();
            }
        }

        public void SelectNextGuide()
        {
            if (CanSelectNextGuide())
            {
                _actualManager.SelectNext();
            }
        }

        public bool CanSelectNextGuide() => _guides.Count > 1
                                            && _actualManager.SelectedElement != null
                                            && _actualManager.SelectedElement != _guides.LastOrDefault();

        public bool CanSelectPrevGuide() => _guides.Count > 1
                                            && _actualManager.SelectedElement != null
                                            && _actualManager.SelectedElement != _guides.FirstOrDefault();

        private void initialize()
        {
            if (_didInitialize)
            {
                throw new Exception("Adorner UI wurde bereits initialisiert.");
            }

            _didInitialize = true;
            _actualManager = _info.Container is null ? new AdornerUIManager() : new AdornerUIManager(_info.Container);
            _actualManager.Owner = _info.OwnerForm;
            ((ISupportInitialize)_actualManager).BeginInit();
            foreach (var item in _info.Items)
            {
                Guide guide = new Guide { Tag = item, TargetElement = item.AssociatedControl };
                if (item.AssociatedControl is null)
                {
                    // Without a control, a plain Control parented to the owner form at the item's
                    // location and size serves as the target. A missing location or size makes
                    // .Value throw InvalidOperationException.
                    guide.TargetElement = new Control
                    {
                        Parent = _info.OwnerForm,
                        Bounds = new Rectangle(item.AssociatedLocation.Value, item.AssociatedSize.Value)
                    };
                }

                guide.SetColorsAndStuff();
                _guides.Add(guide);
                _actualManager.Elements.Add(guide);
            }

            _actualManager.SetColorsAndStuff();
            // The handler is hooked before EndInit, so it is in place once the manager finishes
            // initializing.
            _actualManager.QueryGuideFlyoutControl += MyAdornerUIManager_QueryGuideFlyoutControl;
            ((ISupportInitialize)_actualManager).EndInit();
        }

        /// <summary>
        /// Matches the selected guide by the item stored in its tag, so guides whose target is a
        /// placeholder still find their item.
        /// </summary>
        private void MyAdornerUIManager_QueryGuideFlyoutControl(object sender, QueryGuideFlyoutControlEventArgs e)
        {
            foreach (var item in _info.Items)
            {
                if (ReferenceEquals(e.SelectedElement.Tag, item))
                {
                    // The creator runs at most once per item; later selections return the cached
                    // control, and its Manager is set each time.
                    e.Control = item.FlyoutContentControl ??
                                (item.FlyoutContentControl = item.FlyoutContentControlCreator());
                    item.FlyoutContentControl.Manager = this;
                    return;
                }
            }

            // Null when the selected guide's tag matches no item.
            e.Control = null;
        }
    }
}
