/*
 * Caps the number of live shrapnel rigidbodies across all spawned pieces. AddShrapnel queues each
 * piece with its child rigidbodies and adds their count to a running total; ShrapnelCheck then
 * takes pieces oldest first, disables children one by one and removes the piece once all are off,
 * until the total fits the limit. Pooled pieces go back to ObjectPoolingManager, others are
 * destroyed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DralaVia.Pooling;

public class ShrapnelManager : MonoBehaviour
{
    [SerializeField]
    private int maxShrapnel;
    private int currentShrapnel;
    private struct ShrapnelBit
    {
        public Transform piece;
        public Rigidbody[] children;
        public int childrenActiveCount;
    }

    /// <summary>
    /// The piece being trimmed right now; it carries over between calls so one piece can be trimmed
    /// partly now and finished later.
    /// </summary>
    ShrapnelBit curBit = new ShrapnelBit();

    private Queue<ShrapnelBit> shrapnel;
    private Queue<int> bitsInParent;
    private Queue<GameObject> cattailBottoms;
    

    private static ShrapnelManager _system;
    public static ShrapnelManager Get
    {
        get
        {
            if (_system == null)
            {
                _system = FindObjectOfType<ShrapnelManager>();
            }
            return _system;
        }
    }

    void Awake()
    {
        shrapnel = new Queue<ShrapnelBit>();
        cattailBottoms = new Queue<GameObject>();
    }

    public void SetShrapnelCount(int num)
    {
        maxShrapnel = num;
        ShrapnelCheck();
    }

    public void AddShrapnel(GameObject piece)
    {
        Rigidbody[] kids = piece.GetComponentsInChildren<Rigidbody>();
        ShrapnelBit b = new ShrapnelBit();
        b.piece = piece.transform;
        b.children = kids;
        b.childrenActiveCount = kids.Length;
        shrapnel.Enqueue(b);
        // The total counts rigidbodies, not pieces; a piece with 4 rigidbody children adds 4.
        currentShrapnel += kids.Length;
        ShrapnelCheck();
    }

    void ShrapnelCheck()
    {
        while (currentShrapnel > maxShrapnel)
        {
            if (curBit.piece == null)
            {
                curBit = shrapnel.Dequeue();
            }
            // A piece with no rigidbodies added nothing to the total, so it is removed and the
            // loop continues without decrementing the count.
            if (curBit.children.Length == 0)
            {
                if(curBit.piece.GetComponent<PoolID>())
                {
                    ObjectPoolingManager.instance.Destroy(curBit.piece.gameObject);
                }
                else
                Destroy(curBit.piece.gameObject);
                curBit.piece = null;
                continue;
            }
            else
            {
                // Children are disabled from first to last: with 3 children the active count goes
                // 3, 2, 1, giving indexes 0, 1, 2.
                curBit.children[curBit.children.Length - curBit.childrenActiveCount].gameObject.SetActive(false);
                curBit.childrenActiveCount--;
                if (curBit.childrenActiveCount <= 0)
                {
                    
                    if (curBit.piece.GetComponent<PoolID>())
                    {
                        // Children are re-enabled before a pooled piece returns to the pool, so
                        // the next spawn starts with every rigidbody active.
                        for (int i = 0; i < curBit.children.Length; i++)
                        {
                            curBit.children[i].gameObject.SetActive(true);
                        }
                        ObjectPoolingManager.instance.Destroy(curBit.piece.gameObject);
                    }
                    else
                    Destroy(curBit.piece.gameObject);
                    curBit.piece = null;
                    curBit.children = null;
                    curBit.childrenActiveCount = 0;
                }
            }
            currentShrapnel--;
        }
    }

    public void AddCatTail(GameObject bottom)
    {
    }

    public void ClearShrapnel()
    {
        // Setting the limit to 0 makes ShrapnelCheck remove every tracked rigidbody; the saved
        // limit is then restored for later additions.
        int max = maxShrapnel;
        maxShrapnel = 0;
        ShrapnelCheck();
        maxShrapnel = max;
    }
}
