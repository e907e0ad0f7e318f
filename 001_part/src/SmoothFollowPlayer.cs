using System;
using UnityEngine;

[AddComponentMenu("Camera-Control/Smooth Follow Player")]
[Serializable]
public class SmoothFollowPlayer : MonoBehaviour
{
    [NonSerialized]
    public static Transform target;

    public virtual void LateUpdate()
    {
        if (!((bool)(UnityEngine.Object)SmoothFollowPlayer.target))
        {
            return;
        }

        // Only x follows the target; height and depth stay as placed. The lerp factor is
        // GamePlay.deltaTimeBackUp, as in SmoothFollowCopy.
        this.transform.position = Vector3.Lerp(this.transform.position, new Vector3(SmoothFollowPlayer.target.position.x, this.transform.position.y, this.transform.position.z), GamePlay.deltaTimeBackUp);
        this.transform.LookAt(SmoothFollowPlayer.target);
    }

    public virtual void Main()
    {
    }
}
