/*
 * Highlights one image of a group by resetting every image to opaque, then giving the chosen index
 * a translucent tint.
 */
using UnityEngine;
using UnityEngine.UI;


public class ButtonSelect : MonoBehaviour
{
    public Image[] Imagecollection;

    public void Selective(int value)
    {

        DefaultColor();
        Imagecollection[value].color = new Color32(255, 255, 225, 150);



    }

    void DefaultColor()
    {
        for (int i = 0; i < Imagecollection.Length; i++)
        {
            Imagecollection[i].color = new Color32(255, 255, 225, 255);
        }
    }
}
