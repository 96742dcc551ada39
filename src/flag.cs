/*
 * Sets this object's GUITexture to the flag picked by the saved playerteam index.
 */
using System;
using UnityEngine;

[Serializable]
public class flag : MonoBehaviour
{
    public Texture2D[] flages_texture2d;

    public virtual void resetflage()
    {
        GetComponent<GUITexture>().texture = flages_texture2d[PlayerPrefs.GetInt("playerteam")];
    }
}
