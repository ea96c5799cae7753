using System;

public class SceneData
{
    /// <summary>
    /// The next scene to load.
    /// </summary>
    public SceneManager.Scenes sceneToLoad;
    
    /// <summary>
    /// The screen to open at loaded level.
    /// </summary>
    public ScreenIds.Screens screenToOpen;
    
    /// <summary>
    /// Additional data.
    /// </summary>
    public System.Object data;
    
    /// <summary>
    /// Canvas to open screen on.
    /// </summary>
    public LayersAndTags.TAGS canvasTag;
    

	/// <summary>
	/// Only a value holder; the values are stored as given, with no checks.
	/// </summary>
	public SceneData (SceneManager.Scenes sceneToLoad, ScreenIds.Screens screenToOpen, System.Object data, LayersAndTags.TAGS canvasTag)
	{
        this.sceneToLoad = sceneToLoad;
        this.screenToOpen = screenToOpen;
        this.data = data;
        this.canvasTag = canvasTag;
    }
}
