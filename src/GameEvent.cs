/*
 * Event payload carrying one GameManager.GameEvents value to every handler of GameManager's
 * gameEvent.
 */
using System;

public class GameEvent : EventArgs
{
    private GameManager.GameEvents eventToSend;

    public GameEvent(GameManager.GameEvents sentEvent)
    {
        this.eventToSend = sentEvent;
    }

    public GameManager.GameEvents CurrentEvent
    {
        get { return eventToSend; }
    }
}
