using UnityEngine;

/// <summary>
/// The on-screen joystick's handle. virtualJoystrick moves it and sets position: the handle's offset
/// from the joystick centre scaled to -1..1 on each axis, zero while the joystick is let go.
/// </summary>
public class kh_joystic_Handle : MonoBehaviour
{
    public static Vector2 position;
}
