/*
 * A single row of the step parameter grid: it holds a reference string and a direction name as
 * text, and raises a change notification through OnPropertyChanged each time either one is set.
 */
using BELTARIA.Agent.Console.Views.BELTARIAForm;

namespace BELTARIA.Studio.WPF.ViewModel.Ratings {
    public class Parameter : BELTARIABasicViewModel {

        private string reference;
        private string directionType;

        public string Reference {
            get {
                return reference;
            }
            set {
                reference = value;
                this.OnPropertyChanged("Reference");
            }
        }

        public string DirectionType{
            get {
                return directionType;
            }
            set {
                directionType = value;
                this.OnPropertyChanged("DirectionType");
            }
        }
    }
}
