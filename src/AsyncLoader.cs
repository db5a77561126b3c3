using UnityEngine;

//the kit's loader on AsyncLoaderObj: gameConfigs shows it and every level load hides it
public class AsyncLoader : MonoBehaviour
{
    /// <summary>
    /// Both methods need a GUITexture on the same object. Splash adds one.
    /// </summary>
    public void showme()
    {
        GetComponent<GUITexture>().enabled = true;
    }

    public void hideme()
    {
        GetComponent<GUITexture>().enabled = false;
    }
}
