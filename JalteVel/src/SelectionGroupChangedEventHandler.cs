/*
 * Declares the handler signature for events that deliver SelectionGroupChangedEventArgs.
 */
namespace JalteVel
{
    public delegate void SelectionGroupChangedEventHandler(object sender, SelectionGroupChangedEventArgs e);
}
