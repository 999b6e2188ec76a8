/*
 * Delegate signature for handlers receiving a sender and HTMLCompletedEventArgs.
 */
namespace Evdania.Kosim.Data.Process
{
    public delegate void HTMLCompletedEventHandler(object sender, HTMLCompletedEventArgs e);
}
