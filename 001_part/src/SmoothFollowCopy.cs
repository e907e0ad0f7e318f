/*
 * Moves the camera each LateUpdate toward a point on a circle of radius distance in the world y-z
 * plane, chosen by the static zCor, and then aims it at target. x stays where it is. Nothing
 * happens while target is unset.
 */
using System;
using System.Runtime.CompilerServices;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using UnityEngine;

[AddComponentMenu("Camera-Control/Smooth Follow")]
[Serializable]
public class SmoothFollowCopy : MonoBehaviour
{
    public Transform target;

    public int distance;

    public float heightDamping;

    public float rotationDamping;

    [NonSerialized]
    public static float zCor = 10f;

    public SmoothFollowCopy()
    {
        this.distance = 13;
        this.heightDamping = 2f;
        this.rotationDamping = 3f;
    }

    public virtual void LateUpdate()
    {
        if (!((bool)(UnityEngine.Object)this.target))
        {
            return;
        }

        if (!(SmoothFollowCopy.zCor >= 0.5f))
        {
            SmoothFollowCopy.zCor = 0.5f;
        }

        if (!(SmoothFollowCopy.zCor <= this.distance * 0.6f))
        {
            SmoothFollowCopy.zCor = this.distance * 0.6f;
        }

        // zCor is clamped to between 0.5 and 0.6 * distance, so the root stays positive. With
        // distance 13, the default zCor of 10 is clamped to 7.8, and height = sqrt(169 - 60.84) =
        // 10.4.
        float height = (float)(Mathf.Sqrt((float)(this.distance * this.distance) - (SmoothFollowCopy.zCor * SmoothFollowCopy.zCor)));
        this.transform.position = Vector3.Lerp(this.transform.position, new Vector3(this.transform.position.x, height, -SmoothFollowCopy.zCor), GamePlay.deltaTimeBackUp);
        this.transform.LookAt(this.target);
    }

    public virtual void Main()
    {
    }
}
