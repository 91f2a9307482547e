/*
 * Declares camera signals: two with no payload, and one that carries a target Transform.
 */
using strange.extensions.signal.impl;
using UnityEngine;

public class EnableCameraSignal : Signal { }
public class DisableCameraSignal : Signal { }

public class MoveCameraToTargetSignal : Signal<Transform> { }
