/*
 * Makes a mesh wave by offsetting each vertex's height with a sine of time plus the sum of its
 * original coordinates. The first Update caches the original vertices, and every later frame
 * starts from that cache, so the offsets never build up. Normals are recalculated after each
 * write.
 */
using System;
using System.Runtime.CompilerServices;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using UnityEngine;

[Serializable]
public class SinusCurveModifier : MonoBehaviour
{
    public float scale;

    public float speed;

    private Vector3[] baseHeight;

    public SinusCurveModifier()
    {
        this.scale = 10f;
        this.speed = 1f;
    }

    public virtual void Update()
    {
        Mesh mesh = ((MeshFilter)this.GetComponent(typeof(MeshFilter))).mesh;
        if (RuntimeServices.op_Equality((Array)this.baseHeight, (Array)null))
        {
            this.baseHeight = mesh.vertices;
        }

        Vector3[] modifiedVertices = new Vector3[((Array)this.baseHeight).Length];
        for (int i = 0; i < ((Array)modifiedVertices).Length; i++)
        {
            Vector3 vector = this.baseHeight[i];
            // The phase depends on position, so vertices ripple out of step. At time 0 with speed
            // 1 and scale 10, a vertex at (1,0,0) rises by sin(1) * 10 ≈ 8.41.
            vector.y = vector.y + (float)((Mathf.Sin((Time.time * this.speed) + this.baseHeight[i].x + this.baseHeight[i].y + this.baseHeight[i].z) * this.scale));
            modifiedVertices[i] = vector;
        }

        mesh.vertices = modifiedVertices;
        mesh.RecalculateNormals();
    }

    public virtual void Main()
    {
    }
}
