using UnityEngine;

/// <summary>
/// The on-screen joystick: while the pointer is held, its handle follows the pointer up to radius from
/// the centre and kh_joystic_Handle.position follows the handle; let go or hidden, both return to the
/// centre.
/// </summary>
public class virtualJoystrick : MonoBehaviour
{
    public kh_joystic_Handle handle;
    public float radius = 50f;

    void Update()
    {
        Vector3 offset = Vector3.zero;
        if (Input.GetMouseButton(0))
        {
            offset = Input.mousePosition - transform.position;
            offset.z = 0;
            if (offset.magnitude > radius)
            {
                offset = offset * (radius / offset.magnitude);
            }
        }
        moveHandle(offset);
    }

    void OnDisable()
    {
        moveHandle(Vector3.zero);
    }

    void moveHandle(Vector3 offset)
    {
        handle.transform.position = transform.position + offset;
        kh_joystic_Handle.position = new Vector2(offset.x / radius, offset.y / radius);
    }
}
