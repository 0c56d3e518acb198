/*
 * Gives the camera a blocky, pixelated look by copying each frame into a small texture with point
 * filtering and then stretching it back to full size.
 */
using System;
using UnityEngine;

[ExecuteInEditMode, RequireComponent(typeof(Camera))]
public class Downsample : MonoBehaviour
{
    public int downsample = 1;

    void OnRenderImage(RenderTexture src, RenderTexture dest)
    {
		// Clamping to at least 1 avoids division by zero.
		downsample = Mathf.Clamp (downsample, 1, System.Int32.MaxValue);
		// For example, a value of 4 on a 1920x1080 screen gives a 480x270 texture.
		RenderTexture temp = RenderTexture.GetTemporary (Screen.width/downsample, Screen.height/downsample, 0);
		temp.filterMode = FilterMode.Point;
		Graphics.Blit (src, temp);
		Graphics.Blit (temp, dest);
	    RenderTexture.ReleaseTemporary (temp);
    }
}
