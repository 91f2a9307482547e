/*
 * Declares StartUpSignal, a signal type with no payload.
 */
using strange.extensions.signal.impl;

public class StartUpSignal : Signal { }
