/*
 * Each frame compares the point under the cursor, taken as the origin of the main camera's ray
 * through the mouse, with this object's world position. It then snaps local x and y to fixed
 * offsets depending on which side of the object the cursor is on.
 */
using UnityEngine;
using System;

[Serializable]
public class eyesPlayer : MonoBehaviour
{
    private Ray ray;
    public float xLocal;
    public float yLocal;

    public void Start()
    {
        xLocal = transform.localPosition.x;
        yLocal = transform.localPosition.y;
    }

    public void Update()
    {
        ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        Vector3 local;
        if (ray.origin.x < transform.position.x)
        {
            local = transform.localPosition;
            local.x = 0.08f;
            transform.localPosition = local;
        }
        else
        {
            local = transform.localPosition;
            local.x = -0.08f;
            transform.localPosition = local;
        }
        // A cursor at or below the object's height takes the else branch, giving y 0.08 rather
        // than 0.
        if (ray.origin.y > transform.position.y)
        {
            local = transform.localPosition;
            local.y = 0.2f;
            transform.localPosition = local;
        }
        else
        {
            local = transform.localPosition;
            local.y = 0.08f;
            transform.localPosition = local;
        }
    }
}
