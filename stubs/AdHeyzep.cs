// Stand-in for the ad service (it can't be had here): says that an ad would show.
using UnityEngine;

public class AdHeyzep : MonoBehaviour
{
    public virtual void showAd() => Debug.Log("ad: an ad would show here");
}
