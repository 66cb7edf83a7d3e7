using UnityEngine;
using UnityEngine.Advertisements;

// Shows an ad through Unity Ads when ReelControllerScript's ad counter passes 100
public class UnityAdsScript : MonoBehaviour
{
    public void ShowAd()
    {
        Advertisement.Show();
    }
}
