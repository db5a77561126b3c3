/*
 * Downloads the menu ad image from a given URL, shows it and asks gameConfigs to load the menu
 * after menuLevelLoadTime seconds, or at once on error. While the image is shown, a click released
 * inside it opens the ad link and reports the click with the stored token. Awake publishes the
 * instance as mee and passes the package name to gameConfigs.
 */
using UnityEngine;
using System.Collections;

public class ImageLoader : MonoBehaviour
{
    public static ImageLoader mee;
    public bool isPortraitGame = false;
    public string menuLevelName = "SharkMenu";
    public float menuLevelLoadTime = 3;
    public string gamePackageName = "com.dorrebex.angrysharkrevenge";
    public AsyncOperation AsyncOperationObj;
    public GUITexture menuAdImage;
    string menuAdToken;

    void Awake()
    {
        mee = this;
        gameConfigs.gamePackageID = gamePackageName;
    }

    public void loadImageForMenuAd(string token, string url)
    {
        menuAdToken = token;
        StartCoroutine(loadMenuAd(url));
    }

    IEnumerator loadMenuAd(string url)
    {
        WWW www = new WWW(url);
        yield return www;

        if (www.error == null)
        {
            menuAdImage.texture = www.texture;
            menuAdImage.enabled = true;
            // Invoke calls loadmenusomedelay on gameConfigs by name once the delay has passed, so
            // the ad stays on screen that long, 3 seconds by default.
            gameConfigs.mee.Invoke("loadmenusomedelay", menuLevelLoadTime);
        }
        else
        {
            Debug.Log("Menu ad image error: " + www.error);
            gameConfigs.mee.Invoke("loadmenusomedelay", 0);
        }
    }

    void Update()
    {
        if (menuAdImage && menuAdImage.enabled && Input.GetMouseButtonUp(0) && menuAdImage.GetScreenRect().Contains(Input.mousePosition))
        {
            Application.OpenURL(gameConfigs.menuAdClickLink);
            gameConfigs.mee.clickstorePHP(gameConfigs.menuAdClickLink, menuAdToken);
        }
    }
}
