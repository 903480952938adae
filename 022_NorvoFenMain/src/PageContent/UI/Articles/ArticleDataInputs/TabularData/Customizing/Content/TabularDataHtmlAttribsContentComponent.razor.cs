/*
 * A Blazor component that binds six HTML attribute strings of a table configuration to its view
 * and writes each edit straight into the model. Each write raises OnContentChanged so the owner
 * can react. NotifyOtherChanged takes the other direction, re-rendering when a styles component
 * reports a change. A shared flag lets only one direction run at a time, so a notification is not
 * echoed back.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.TabularData.Customizing.Content
{
    using global::Microsoft.AspNetCore.Components;
    using global::NorvoFen.Main.UI.Base;
    using global::NorvoFen.Main.Shell.MainWindow.Context;
    using System.Threading.Tasks;

    public sealed partial class TabularDataHtmlAttribsContentComponent : RalvenorComponentBase
    {
        /// <summary>
        /// Owned by the parent; when Model or its Configuration is null, the getters below return
        /// null and the setters do nothing.
        /// </summary>
        [Parameter]
        public TabularConfigurationComponentModel Model { get; set; }

        [Parameter]
        public EventCallback<HtmlAttribsComponentContentChangedEventArgs> OnContentChanged { get; set; }

        /// <summary>
        /// Six properties follow the same pattern: the getter reads through a null-conditional
        /// chain, and the setter writes to the configuration and then notifies the parent.
        /// </summary>
        string modelConfigurationHtmlAttributesTable
        {
            get
            {
                return Model?.Configuration?.HtmlAttributesTable;
            }
            set
            {
                // Without a configuration the entered value is dropped and no event is raised, so
                // the field shows null again on the next render.
                if (Model?.Configuration != null)
                {
                    Model.Configuration.HtmlAttributesTable = value;

                    callContentChanged();
                }
            }
        }
        string modelConfigurationHtmlAttributesHeadRow
        {
            get
            {
                return Model?.Configuration?.HtmlAttributesHeadRow;
            }
            set
            {
                if (Model?.Configuration != null)
                {
                    Model.Configuration.HtmlAttributesHeadRow = value;

                    callContentChanged();
                }
            }
        }
        string modelConfigurationHtmlAttributesHeadCells
        {
            get
            {
                return Model?.Configuration?.HtmlAttributesHeadCells;
            }
            set
            {
                if (Model?.Configuration != null)
                {
                    Model.Configuration.HtmlAttributesHeadCells = value;

                    callContentChanged();
                }
            }
        }
        string modelConfigurationHtmlAttributesOddRows
        {
            get
            {
                return Model?.Configuration?.HtmlAttributesOddRows;
            }
            set
            {
                if (Model?.Configuration != null)
                {
                    Model.Configuration.HtmlAttributesOddRows = value;

                    callContentChanged();
                }
            }
        }
        string modelConfigurationHtmlAttributesEvenRows
        {
            get
            {
                return Model?.Configuration?.HtmlAttributesEvenRows;
            }
            set
            {
                if (Model?.Configuration != null)
                {
                    Model.Configuration.HtmlAttributesEvenRows = value;

                    callContentChanged();
                }
            }
        }
        string modelConfigurationHtmlAttributesCells
        {
            get
            {
                return Model?.Configuration?.HtmlAttributesCells;
            }
            set
            {
                if (Model?.Configuration != null)
                {
                    Model.Configuration.HtmlAttributesCells = value;

                    callContentChanged();
                }
            }
        }

        /// <summary>
        /// Shared by callContentChanged and NotifyOtherChanged. While one of them runs, the other
        /// does nothing. For example, a styles notification that arrives while our own event is
        /// being raised is ignored.
        /// </summary>
        bool insideOtherChanged = false;
        void callContentChanged()
        {
            if (!insideOtherChanged)
            {
                insideOtherChanged = true;

                // The finally block clears the flag even if the callback throws synchronously.
                // Because the returned task is not awaited, the flag only covers the part of the
                // callback that runs synchronously.
                try
                {

                    OnContentChanged.InvokeAsync(new HtmlAttribsComponentContentChangedEventArgs());

                }
                finally
                {
                    insideOtherChanged = false;
                }
            }
        }

        public async Task NotifyOtherChanged(StylesComponentContentChangedEventArgs other)
        {
            // If this component is raising its own content change, the incoming notification is
            // treated as an echo and skipped.
            if (!insideOtherChanged)
            {
                insideOtherChanged = true;

                try
                {
                    updateUi();

                    // The flag stays set across this await, so any setter that runs during the
                    // re-render does not raise OnContentChanged again.
                    await this.InvokeAsync(StateHasChanged);
                }
                finally
                {
                    insideOtherChanged = false;
                }
            }

            await Task.CompletedTask;
        }

        private void updateUi()
        {
        }

        /// <summary>
        /// Runs each time the parent supplies parameters, after the base logic, so the view follows
        /// the new model.
        /// </summary>
        protected override async Task OnParametersSetAsync()
        {
            await base.OnParametersSetAsync();

            updateUi();
        }

        protected override async Task OnInitializedAsync()
        {
            await base.OnInitializedAsync();
        }

        [Inject]
        MainFormContext Context { get; set; }

        public void CheckIsValid(ValidationMessageStore a)
        {
        }

        public void SaveChanges()
        {
        }
    }
}
