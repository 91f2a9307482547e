/*
 * Declares open and close signals for the world selection, world title bar, help, warning and info
 * screens. It also declares payload signals for the warning tap and for info screen updates.
 */
using strange.extensions.signal.impl;

// WORLD SELCECTION ENVIROMENTS ===========

public class OpenUIWorldSelectionSignal : Signal { }
public class CloseUIWorldSelectionSignal : Signal { }

// TITLE Bar ==============================
public class OpenUIWorldSignal : Signal { }
public class CloseUIWorldSignal : Signal { }

// HELP SCREEN ============================
public class OpenUIHelpSignal : Signal { }
public class CloseUIHelpSignal : Signal { }

// WARNING SCREEN =========================
public class OpenWarningSignal : Signal { }
public class CloseWarningSignal : Signal { }
/// <summary>
/// WarningTapCommand takes a bool: true closes the warning and downloads the scene packages, while
/// false quits the application.
/// </summary>
public class WarningTapSignal : Signal<bool> { }

// INFO SCREEN ============================
public class OpenUIInfoSignal : Signal { }
public class CloseUIInfoSignal : Signal { }
/// <summary>
/// These three signals carry a project, a pathway or a fact record to the info screen.
/// </summary>
public class UpdateUIInfoProjectSignal : Signal<ProjectData> { }
public class UpdateUIInfoPathwaySignal : Signal<PathwayData> { }
public class UpdateUIInfoFactSignal : Signal<FunFactData> { }
