// Plain stand-ins for the asset-store packages and the ad service that src/ calls: Exploder (a
// mesh-breaking effect), RCC (car physics and cameras), ConsoliAds (ads), a colour picker, a minimap
// and a waypoint walker. None is rebuilt; each holds the members called, and the ad service prints
// what it would show (a rewarded video counts as watched to its end). The namespaces named only by
// `using` are declared empty.
using System;
using UnityEngine;

namespace UnityEngine.Advertisements { }
namespace UnityStandardAssets.ImageEffects { }
namespace ConsoliGames { }
namespace Exploder.Utils { }

namespace Exploder
{
    public class ExploderObject : MonoBehaviour
    {
        /// <summary>The pieces are not simulated: the object is hidden.</summary>
        public void ExplodeObject(GameObject target) { target.SetActive(false); }
    }
}

public class RCC_Camera : MonoBehaviour
{
    public Transform playerCar;
}

public class RCC_CameraOrbit : MonoBehaviour
{
    public Transform target;
}

public class RCC_CarControllerV3 : MonoBehaviour
{
    public bool repairNow;
}

public class RCC_Settings
{
    static RCC_Settings settings;

    public static RCC_Settings instance { get { return settings ?? (settings = new RCC_Settings()); } }

    public bool useAccelerometerForSteering;
    public bool useSteeringWheelForSteering;
}

public class ConsoliAds
{
    static ConsoliAds ads;

    public static ConsoliAds Instance { get { return ads ?? (ads = new ConsoliAds()); } }

    /// <summary>Raised when a rewarded video has been watched to its end.</summary>
    public static event Action onRewardedVideoAdCompletedEvent;

    public string[] sceneList = { "scene0", "scene1", "scene2", "scene3", "scene4" };

    public void ShowInterstitial(int sceneIndex) { Engine.Out.WriteLine("ConsoliAds: interstitial " + sceneIndex); }

    public bool IsRewardedVideoAvailable(int sceneIndex) { return sceneIndex >= 0 && sceneIndex < sceneList.Length; }

    /// <summary>Plays no video: the view counts as watched to its end at once.</summary>
    public void ShowRewardedVideo(int sceneIndex)
    {
        Engine.Out.WriteLine("ConsoliAds: rewarded video " + sceneIndex);
        if (onRewardedVideoAdCompletedEvent != null) onRewardedVideoAdCompletedEvent();
    }
}

public class ColorPicker : MonoBehaviour
{
    public GameObject receiver;
}

public class ObjectColor : MonoBehaviour { }

public class DrawGUIOrderColorPicker : MonoBehaviour { }

public class MapCanvasController : MonoBehaviour
{
    public Transform playerTransform;
}

public class TraficAI : MonoBehaviour { }
