/*
 * Abstract base for article fields that have no visible control. It keeps the project and the
 * style field definition passed at construction. Derived classes supply the value access and the
 * modification state required by IGetSetValue and IModifyAware, and can override Initialize for
 * setup after construction, which does nothing by default.
 */
using System;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeGui.MiscControls;

namespace NorvoFen.Main.PageContent.Articles.NonVisuals
{
    /// <summary>
    /// Basisklasse für nichtvisuelle Artikelfelder.
    /// </summary>
    public abstract class NonVisualArticleBase : IGetSetValue, IModifyAware
    {
        #region fields

        private readonly WebProject _project;

        #endregion

        #region constructors and destructors
        
        protected NonVisualArticleBase(WebProject project, WebStyleFieldDefinitionBase fieldDefinition)
        {
            _project = project;
            FieldDefinition = fieldDefinition;
        }

        #endregion

        #region properties and indexers

        public WebStyleFieldDefinitionBase FieldDefinition { get; }

        public abstract Object ControlValue { get; set; }

        public abstract Boolean IsModified { get; set; }

        #endregion

        #region methods and handlers

        public virtual void Initialize()
        {
        }

        #endregion
    }
}
