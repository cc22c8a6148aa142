/*
 * Declares the event-handler delegate signatures that pair a sender with a specific event-args
 * type.
 */
namespace Swoosh
{
	public delegate void ClockTickHandler(object sender, ClockTickEventArgs e);
	public delegate void ScoreChangeHandler(object sender, ScoreChangeEventArgs e);
	public delegate void StatAddedHandler(object sender, StatAddedEventArgs e);
	public delegate void StatRemovedHandler(object sender, StatRemovedEventArgs e);
}
