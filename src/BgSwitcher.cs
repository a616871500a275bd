/*
 * Chooses once, at Awake, which of two background objects to show, activating one and deactivating
 * the other based on device model, screen DPI and estimated screen diagonal.
 */
using UnityEngine;
using UnityEngine.UI;

public class BgSwitcher : MonoBehaviour {
  public GameObject highRes;
  public GameObject lowRes;

  void Awake () {
    adjust();
  }

  void useLowRes () {
    highRes.SetActive(false);
    lowRes.SetActive(true);
  }

  void useHighRes () {
    highRes.SetActive(true);
    lowRes.SetActive(false);
  }

  void adjust () {
    // These listed Amazon models get low-res without any DPI check.
    if (SystemInfo.deviceModel.Contains("Amazon")) {
      if (SystemInfo.deviceModel.Contains("KFJWA") ||
          SystemInfo.deviceModel.Contains("KFJWI") ||
          SystemInfo.deviceModel.Contains("KFJWI") ||
          SystemInfo.deviceModel.Contains("KFTT") ||
          SystemInfo.deviceModel.Contains("KFOT") ||
          SystemInfo.deviceModel.Contains("Kindle Fire")) {
        useLowRes();
        return;
      }
    }
    float minimumDpi;
    // Tablets need only above 210 dpi: at 240 dpi a tablet gets high-res and a phone low-res.
    if (isTablet(7f)) {
      minimumDpi = 210;
    } else {
      minimumDpi = 280;
    }
    if (Screen.dpi > minimumDpi) {
      useHighRes();
    } else {
      useLowRes();
    }
  }

  bool isTablet (float tabletMinimumDiagonal) {
    // Only Android and iOS players can count as tablets; elsewhere the 280 threshold applies.
    if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
      // Sizes are in inches, e.g. 1920x1200 at 320 dpi gives 6 by 3.75, diagonal about 7.08, a
      // tablet.
      float width = Screen.width / Screen.dpi;
      float height = Screen.height / Screen.dpi;
      float diagonal = Mathf.Sqrt(Mathf.Pow(width, 2) + Mathf.Pow(height, 2));
      if (diagonal >= tabletMinimumDiagonal) {
        return true;
      } else {
        return false;
      }
    } else {
      return false;
    }
  }
}
