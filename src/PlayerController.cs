using UnityEngine;

public class PlayerController : MonoBehaviour
{
    public bool mouseMode;
    public bool inTutorial;
    public Vector3 recallPoint;

    /// <summary>
    /// Sends the player back to its recall point; with setPoint, the point is first set to where
    /// the player stands.
    /// </summary>
    public void Recall(bool setPoint)
    {
        if (setPoint)
        {
            recallPoint = transform.position;
        }
        transform.position = recallPoint;
    }
}
