using strange.extensions.signal.impl;
using UnityEngine;

// TAP WORLD
public class TapWorldSignal : Signal<WORLDS> { }

// BACK TO WORLD SELECTION
public class BackToWorldSelectionSignal : Signal { }

// TAP AUGMENTED REALITY
public class TapARSignal : Signal { }

// TAP PATHWAY
public class TapPathwaySignal : Signal<PATHWAYS, Transform> { }

// BACK TO WORLD
public class BackToWorldSignal : Signal { }

// TAP PANORAMA
public class TapPanoramaSignal : Signal { }

// BACK TO PATHWAY
public class BackToPathwaySignal : Signal { }

// TAP FUN FACT
public class TapFunFactSignal : Signal<int> { }

// BACK TO INTERACTION MODE
public class BackToInteractionModeSignal : Signal { }
