/*
 * Messenger messages that carry an ApplicationBarState; the "changing" message adds the old state
 * beside the new one, which it keeps as its payload.
 */
using Calcium.Messaging;

namespace Lanrabex.UI.Controls
{
  class AppBarStateChangedEvent : MessageBase<ApplicationBarState>
  {
    public AppBarStateChangedEvent(object sender, ApplicationBarState state)
      : base(sender, state)
    {
    }
  }

  class AppBarStateChangingEvent : MessageBase<ApplicationBarState>
  {
    public ApplicationBarState OldState { get; private set; }

    /// <summary>
    /// Reads Payload, so subscribers that only look at the payload still get the new state.
    /// </summary>
    public ApplicationBarState NewState => Payload;

    public AppBarStateChangingEvent(object sender, ApplicationBarState oldState, ApplicationBarState newState)
      : base(sender, newState)
    {
      OldState = oldState;
    }
  }
}
