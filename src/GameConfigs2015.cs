using UnityEngine;
using System.Xml;

public class GameConfigs2015 : MonoBehaviour
{
    public static GameConfigs2015 mee;
    public static bool ShouldUpdateXML = false;

    void Awake()
    {
        mee = this;
    }

    //the skip node's level xml version, taken once it changed
    public static void SetSkipLevel()
    {
        // The flag is cleared first, so the version is logged once per time it is set.
        if (ShouldUpdateXML)
        {
            ShouldUpdateXML = false;
            Debug.Log("Balutm level xml version now " + PlayerPrefs.GetString("XMLVersionNew"));
        }
    }

    //more games link from mg1 (portrait) or mg2 (landscape)
    public void setMoreGames()
    {
        // Portrait games read mg1, landscape games read mg2. Index 0 of an empty XmlNodeList
        // yields null, which the check below covers.
        XmlNode node = gameConfigs.mee.xmlDoc.SelectNodes(ImageLoader.mee.isPortraitGame ? "gameconfigs/mg1" : "gameconfigs/mg2")[0];
        if (node != null && node.Attributes.GetNamedItem("exitlinkto") != null)
        {
            gameConfigs.MoreAdClickLink = node.Attributes.GetNamedItem("exitlinkto").Value;
        }
    }
}
