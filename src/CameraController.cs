using UnityEngine;

public class CameraController : MonoBehaviour
{
    private static CameraController _system;
    public static CameraController Get
    {
        get
        {
            if (_system == null)
            {
                _system = FindObjectOfType<CameraController>();
            }
            return _system;
        }
    }

    public Transform target;
    public Vector3 offset;

    /// <summary>
    /// Puts the camera back on the player it follows at once, at its offset.
    /// </summary>
    public void Recall()
    {
        transform.position = target.position + offset;
    }
}
