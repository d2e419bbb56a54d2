/*
 * Carries an optional payload object for a dispatched event; the parameterless constructor leaves
 * data null.
 */
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.dispatcher.eventdispatcher.impl;

namespace Assets.scripts.ievent
{
    public class GEvent 
	{
        public object data;
        public GEvent() 
		{
			data = null;
        }
        public GEvent(object aData) 
		{
            data = aData;
        }
	}
 
}
