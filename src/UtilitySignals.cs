/*
 * Declares signals for fading to and from black, for the splash and loading screens, for adding a
 * debug line, and for the did-you-know panel.
 */
using strange.extensions.signal.impl;

public class FadeInBlackSignal : Signal { }
public class FadeOutBlackSignal : Signal { }

public class OpenUISplashSignal : Signal { }
public class CloseUISplashSignal : Signal { }

public class OpenUILoadingSignal : Signal { }
public class CloseUILoadingSignal : Signal { }

/// <summary>
/// The string payload is the debug line to add.
/// </summary>
public class AddDebugLineSignal : Signal<string> { }

// FACT ==================================
public class OpenUIDidYouKnowSignal : Signal<string> { }
public class CloseUIDidYouKnowSignal : Signal { }
