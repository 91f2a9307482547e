/*
 * Declares payload-free signals for loading the world, loading or unloading AR, and entering or
 * leaving the pathway and panorama views.
 */
using strange.extensions.signal.impl;

public class LoadWorldSignal : Signal { }

public class LoadARSignal : Signal { }

public class UnloadARSignal : Signal { }

public class ExitPathwaySignal : Signal { }

public class EnterPathwaySignal : Signal { }

public class ExitPanoramaSignal : Signal { }

public class EnterPanoramaSignal : Signal { }
