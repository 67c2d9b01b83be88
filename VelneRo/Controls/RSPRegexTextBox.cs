using System.Text.RegularExpressions;
namespace BELTARIA.Studio.Controls
{
    /// <summary>
    /// Enhances the default text box by adding the ability to specify valid input via regular expressions.
    /// </summary>
    public class RSPRegexTextBox : RSPValidateTextBox
    {
        /// <summary>
        /// Gets or sets regular expression to use for text validation. Must be set before the control begins receiving input events.
        /// </summary>
        public string RegularExpression
        {
            get
            {
                // An unset pattern reads back as an empty string.
                if (regex == null)
                {
                    return "";
                }

                return regex.ToString();
            }

            set
            {
                // Null or empty leaves the current pattern in place, so a pattern once set cannot
                // be cleared.
                if (!string.IsNullOrEmpty(value))
                {
                    // An invalid pattern makes the Regex constructor throw here.
                    regex = new Regex(value);
                }
            }
        }

        private Regex regex;

        protected override TextValidationResult GetValidationResult(string text)
        {
            if (regex == null)
            {
                return new TextValidationResult(false, "Regular expression has not been set yet");
            }

            // To accommodate tabbing through controls in a tab view, we consider the empty string 
            // to be automatically valid. Otherwise, we would require users to enter valid text for every box in the tab order
            // before being able to access other controls in other views.
            if (text == "")
            {
                return new TextValidationResult(true, "");
            }

            Match m = regex.Match(text);
            // Only the first match is compared, and it must span the whole text, so a pattern
            // matching just part of it (such as "\d+" against "12a") is rejected.
            if (m.Success && m.Value == text)
            {
                return new TextValidationResult();
            }
            else
            {
                return new TextValidationResult(false, generalErrorMessage);
            }
        }
    }
}
