using strange.extensions.context.impl;

/// <summary>
/// WorldRoot handles loading of a main context module.
/// This is the startup step for the app.
/// </summary>
 
public class WorldRoot: ContextView
{	
	public WorldRoot()
	{}

	/// <summary>
	/// Unity calls Awake before any Start, so the context exists first.
	/// </summary>
	void Awake()
	{
		this.context = new WorldContext(this);
	}
}
