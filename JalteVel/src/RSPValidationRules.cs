/*
 * Defines WPF validation rules that return a failed ValidationResult carrying ErrorMessage: a base
 * rule that matches text against a regular expression, and subclasses that instead require
 * non-empty text, an integer within Min and Max, or a parseable double. Every rule turns a null
 * value into an empty string before testing it, and the subclasses do not use RegexString.
 */
using System.Windows.Controls;
using System.Text.RegularExpressions;

namespace JalteVel
{
    public class RSPValidationRule : ValidationRule
    {
        private string _regexString;
        private string _errorMessage;

        public string RegexString
        {
            get { return _regexString; }
            set { _regexString = value; }
        }

        public string ErrorMessage
        {
            get { return _errorMessage; }
            set { _errorMessage = value; }
        }

        public override ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
        {
            ValidationResult result = new ValidationResult(true, null);

            // With no pattern set, every value passes.
            if (string.IsNullOrEmpty(RegexString))
                return result;

            // The Regex is built on each call; IsMatch finds the pattern anywhere in the text
            // unless it is anchored, so the pattern \d accepts "a1".
            Regex regex = new Regex(_regexString);
            string inputText = (value ?? string.Empty).ToString();

            if (!regex.IsMatch(inputText))
                result = new ValidationResult(false, ErrorMessage);

            return result;
        }
    }


    public class StringNotEmptyValidationrule : RSPValidationRule
    {
        public override ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
        {
            ValidationResult result = new ValidationResult(true, null);

            string inputText = (value ?? string.Empty).ToString();

            // Only empty text fails; whitespace such as " " passes.
            if(string.IsNullOrEmpty(inputText))
                result = new ValidationResult(false, ErrorMessage);

            return result;
        }

    }

    public class IntValidatationRule : RSPValidationRule
    {
        public IntValidatationRule()
        {
            // The defaults make the range check accept any int, so only the parse check matters
            // until Min or Max is set.
            Min = int.MinValue;
            Max = int.MaxValue;
        }

        public int Min
        {
            get;
            set;
        }

        public int Max
        {
            get;
            set;
        }

        public override ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
        {
            ValidationResult result = new ValidationResult(true, null);
            string inputText=(value??string.Empty).ToString();
            int number = 0; 
            // TryParse uses the current culture, not the cultureInfo argument, and leaves number
            // at 0 on failure; the range check then tests that 0, which can only fail again with
            // the same message. With Min 1 and Max 10, "abc" and "15" fail and "5" passes.
            if (!int.TryParse(inputText, out number))
                result = new ValidationResult(false,  ErrorMessage);

            if(number<Min||number>Max)
                result = new ValidationResult(false, ErrorMessage);

           return result;
        }

    }


     public class DoubleValidationRule : RSPValidationRule
    {
        public override ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
        {
            ValidationResult result = new ValidationResult(true, null);
            string inputText=(value??string.Empty).ToString();

            double number = 0; 
            // Only parseability is checked, under the thread's current culture rather than the
            // culture passed in.
            if (!double.TryParse(inputText, out number))
                result = new ValidationResult(false,  ErrorMessage);

           return result;
        }

    }
}
