using System;
using System.Linq;
using NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit;
using Zeta.VoyagerLibrary.Core.Tools.Text;

namespace NorvoFen.Main.Shop.PaymentMethods
{
    /// <summary>
    /// A drop-down list of the values of an enum, each shown by its description.
    /// </summary>
    public class EnumComboBox : MyComboBoxEdit
    {
        /// <summary>
        /// Fills the list with the values of <typeparamref name="T"/>; with
        /// <paramref name="addEmptyEntry"/> an empty entry (no value) comes first.
        /// </summary>
        public void FillList<T>(bool addEmptyEntry) where T : struct, Enum
        {
            this.Properties.Items.Clear();

            if (addEmptyEntry)
            {
                this.Properties.Items.Add(new EnumItem(null, string.Empty));
            }

            foreach (var value in Enum.GetValues(typeof(T)).Cast<Enum>())
            {
                this.Properties.Items.Add(new EnumItem(value, value.GetEnumDescription(true)));
            }
        }

        /// <summary>
        /// The selected value, or null when nothing or the empty entry is selected.
        /// </summary>
        public T? GetValue<T>() where T : struct, Enum =>
            this.SelectedItem is EnumItem { Value: T value } ? value : null;

        /// <summary>
        /// Selects the entry of <paramref name="value"/>; a value that is not in the list clears the
        /// selection.
        /// </summary>
        public void SetValue(object value)
        {
            this.SelectedItem = this.Properties.Items.OfType<EnumItem>().FirstOrDefault(i => Equals(i.Value, value));
        }

        private sealed class EnumItem
        {
            public EnumItem(Enum value, string text)
            {
                Value = value;
                Text = text;
            }

            public Enum Value { get; }

            private string Text { get; }

            public override string ToString() => Text;
        }
    }
}
