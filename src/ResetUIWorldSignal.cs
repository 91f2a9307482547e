/*
 * Declares one signal type, ResetUIWorldSignal, which is dispatched with no arguments.
 */
using strange.extensions.signal.impl;

public class ResetUIWorldSignal : Signal { }
