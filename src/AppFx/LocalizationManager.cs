using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

namespace AlnoZa.AppFx
{
    /// <summary>
    /// Applies a form's own resources (its .resx) to the form and all its controls.
    /// </summary>
    public class LocalizationManager
    {
        private readonly Form form;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="form">Form whose resources are applied.</param>
        public LocalizationManager(Form form)
        {
            this.form = form;
        }

        /// <summary>
        /// Applies the resources of a culture to the form and all its controls.
        /// </summary>
        /// <param name="culture">Culture to apply; null means the current UI culture.</param>
        public void ApplyCultureForAll(CultureInfo culture)
        {
            ComponentResourceManager resources = new ComponentResourceManager(form.GetType());
            culture = culture ?? CultureInfo.CurrentUICulture;
            resources.ApplyResources(form, "$this", culture);
            ApplyCulture(resources, form.Controls, culture);
        }

        private static void ApplyCulture(ComponentResourceManager resources, Control.ControlCollection controls, CultureInfo culture)
        {
            foreach (Control control in controls)
            {
                resources.ApplyResources(control, control.Name, culture);
                ApplyCulture(resources, control.Controls, culture);
            }
        }
    }
}
