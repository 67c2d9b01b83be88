/*
 * Wizard step that adds nothing but its own default style key, so a theme style keyed on this type
 * applies to it.
 */
using System.Windows;

namespace JalteVel
{
    public class RSPWizardWelcomeContent : RSPWizardContentBase
    {
        #region Ctor
        static RSPWizardWelcomeContent()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(RSPWizardWelcomeContent), new FrameworkPropertyMetadata(typeof(RSPWizardWelcomeContent)));
        }
        #endregion
    }
}
