using BELTARIA.Agent.Console.Globalization;
using System.Windows;
using System.Windows.Controls;

namespace BELTARIA.Agent.Console.Views.RSPForm
{
    /// <summary>
    /// Message dialog that refers the user to a note
    /// </summary>
    public class RSPMessageDialogReferNote : RSPMessageDialog
    {
        public RSPMessageDialogReferNote(string title, string noteNumber)
            : base(true)
        {
            // Loads this subclass's own XAML after the base constructor has already loaded the
            // base layout.
            InitializeComponent();

            // The base constructor already set this; set again after the second
            // InitializeComponent call.
            DataContext = this;

            m_MessageTextRun.Text = GeneralResources.Message_SeeNote;
            // The title comes from a resource, not from the title parameter, which is never read.
            Title = GeneralResources.Connection_Label_ServerName;

            // The note number is shown as the link text; the base click handler converts
            // CommandParameter, not Content.
            m_NoteLinkBtn.Content = noteNumber;

            // autosize window to the size of contents
            SizeToContent = SizeToContent.WidthAndHeight;
        }
    }
}
