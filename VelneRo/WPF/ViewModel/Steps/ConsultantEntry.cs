namespace BELTARIA.Studio.WPF.ViewModel.Steps
{
    /// <summary>
    /// A consultant row of the information step's grid: name (employee ID) and email.
    /// </summary>
    public class ConsultantEntry
    {
        public string Name { get; set; }

        public string Email { get; set; }
    }
}
