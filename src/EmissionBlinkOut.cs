/*
 * Plays a scripted flicker on the emission color of a set of renderers. Awake stores each
 * renderer's material. BlinkOn starts a coroutine that runs through blinkEvents in order. Each
 * event sets the color to a mix of offColor and onColor. An amount event holds one level for its
 * duration. A lerp event fades from the first level to the second, one step per frame. Every call
 * to BlinkOn starts a separate coroutine, so calls that overlap all write to the same materials.
 */
using UnityEngine;
using System.Collections;

public class EmissionBlinkOut : MonoBehaviour {

    public string emissionVariableName;
    public Renderer[] meshes;
    public Color offColor;
    public Color onColor;

    [System.Serializable]
    public struct BlinkEvent
    {
        public enum BlinkType
        {
            amount,
            lerp
        }
        public BlinkType blinkType;
        public float duration;
        /// <summary>
        /// The light levels are the blend factor given to Color.Lerp, where 0 gives offColor and 1
        /// gives onColor, clamped to that range.
        /// </summary>
        public float lightLevel1;
        public float lightLevel2;
    }

    [SerializeField] private BlinkEvent[] blinkEvents;

    private Material[] mats;

    // Use this for initialization
    void Awake () {
        mats = new Material[meshes.Length];
        for (int i = 0; i < meshes.Length; ++i)
        {
            // The copied material is owned by this renderer alone, so the flicker does not affect
            // other objects that use the same source material.
            mats[i] = meshes[i].GetComponent<Renderer>().material;
        }
    }

    public void BlinkOn()
    {
        StartCoroutine(Blink());
    }

    private IEnumerator Blink()
    {
        for(int i = 0; i < blinkEvents.Length; ++i)
        {
            switch (blinkEvents[i].blinkType)
            {
                case BlinkEvent.BlinkType.amount:
                    for (int m = 0; m < mats.Length; ++m)
                        if (mats[m])
                            mats[m].SetColor(emissionVariableName, Color.Lerp(offColor, onColor, blinkEvents[i].lightLevel1));
                    yield return new WaitForSeconds(blinkEvents[i].duration);
                    break;
                case BlinkEvent.BlinkType.lerp:
                    float timeSoFar = 0f;
                    while (timeSoFar < blinkEvents[i].duration)
                    {
                        for (int m = 0; m < mats.Length; ++m)
                            if (mats[m])
                                mats[m].SetColor(emissionVariableName, Color.Lerp(offColor, onColor, Mathf.Lerp(blinkEvents[i].lightLevel1, blinkEvents[i].lightLevel2, timeSoFar / blinkEvents[i].duration)));
                        // For example, with duration 0.5 and levels 0.2 to 1.0, the level at 0.25
                        // seconds is 0.6.
                        timeSoFar += Time.deltaTime;
                        yield return null;
                    }
                    // The loop stops before the fraction reaches 1, so the final level is set
                    // exactly here; a lerp event with duration 0 skips the loop and jumps straight
                    // to this level.
                    for (int m = 0; m < mats.Length; ++m)
                        if (mats[m])
                            mats[m].SetColor(emissionVariableName, Color.Lerp(offColor, onColor, blinkEvents[i].lightLevel2));
                    break;
                default:
                    break;
            }
        }
    }

}
