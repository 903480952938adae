using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using NorvoFen.Main.Shop.UI.ShipmentCosts;

namespace NorvoFen.Main.Shop.ShipmentCosts
{
    /// <summary>
    /// The countries a shipment cost set applies to: all countries of the shop as a check list,
    /// without those that another set of the same legal entity already holds.
    /// </summary>
    public class CountriesSelectControl : XtraUserControl
    {
        private readonly CheckedListBox countriesListBox = new()
        {
            Dock = DockStyle.Fill,
            CheckOnClick = true,
            IntegralHeight = false,
            BorderStyle = BorderStyle.None
        };

        private bool _filling;

        public CountriesSelectControl()
        {
            countriesListBox.ItemCheck += countriesListBox_ItemCheck;
            Controls.Add(countriesListBox);
        }

        /// <summary>
        /// A country was checked or unchecked.
        /// </summary>
        public event EventHandler Changed;

        /// <summary>
        /// Lists the countries, checks <paramref name="selectedCountryCodes"/> and leaves out
        /// <paramref name="usedElsewhereCountryCodes"/> (unless selected here).
        /// </summary>
        public void Initialize(IEnumerable<string> selectedCountryCodes, IEnumerable<string> usedElsewhereCountryCodes)
        {
            var selected = new HashSet<string>(selectedCountryCodes ?? [], StringComparer.OrdinalIgnoreCase);
            var usedElsewhere = new HashSet<string>(usedElsewhereCountryCodes ?? [], StringComparer.OrdinalIgnoreCase);

            _filling = true;
            try
            {
                countriesListBox.Items.Clear();
                foreach (var country in CountriesController.GetAllCountries()
                             .Where(c => selected.Contains(c.CountryCode) || !usedElsewhere.Contains(c.CountryCode)))
                {
                    countriesListBox.Items.Add(new Item(country), selected.Contains(country.CountryCode));
                }
            }
            finally
            {
                _filling = false;
            }
        }

        public int GetSelectedCount() => countriesListBox.CheckedItems.Count;

        public List<string> GetSelectedCountries() =>
            countriesListBox.CheckedItems.OfType<Item>().Select(i => i.Country.CountryCode).ToList();

        private void countriesListBox_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (_filling) return;

            // ItemCheck comes before the check state changes; the handlers read it afterwards.
            BeginInvoke(new Action(() => Changed?.Invoke(this, EventArgs.Empty)));
        }

        private sealed class Item
        {
            public Item(CountryInfo country) => Country = country;

            public CountryInfo Country { get; }

            public override string ToString() => $"{Country.Name} ({Country.CountryCode})";
        }
    }
}
