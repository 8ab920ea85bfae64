// Stands for the MetroFramework WinForms library (not served): its MetroComboBox and the enums the designer sets on it.
using System.Drawing;
using System.Windows.Forms;

namespace MetroFramework
{
    public enum MetroComboBoxSize
    {
        Tall
    }

    public enum MetroComboBoxWeight
    {
        Bold
    }

    public enum MetroColorStyle
    {
        Silver,
        Teal
    }

    public enum MetroThemeStyle
    {
        Dark
    }
}

namespace MetroFramework.Controls
{
    public class MetroComboBox : ComboBox
    {
        private MetroComboBoxSize fontSize;

        private MetroComboBoxWeight fontWeight;

        private bool useSelectable;

        public MetroComboBoxSize FontSize
        {
            get { return this.fontSize; }
            set
            {
                this.fontSize = value;
                this.Font = new Font(this.Font.FontFamily, 18f, this.Font.Style);
            }
        }

        public MetroComboBoxWeight FontWeight
        {
            get { return this.fontWeight; }
            set
            {
                this.fontWeight = value;
                this.Font = new Font(this.Font, FontStyle.Bold);
            }
        }

        /// <summary>
        /// Style and Theme are only stored in this stub and change nothing that is drawn, unlike
        /// MetroFramework, where they choose the colours the control paints with.
        /// </summary>
        public MetroColorStyle Style { get; set; }

        public MetroThemeStyle Theme { get; set; }

        public bool UseCustomBackColor { get; set; }

        public bool UseSelectable
        {
            get { return this.useSelectable; }
            set
            {
                this.useSelectable = value;
                this.SetStyle(ControlStyles.Selectable, value);
            }
        }
    }
}
