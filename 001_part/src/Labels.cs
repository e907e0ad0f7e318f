/*
 * Empty Unity component: its constructor and Main do nothing when attached.
 */
using System;
using System.Runtime.CompilerServices;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using UnityEngine;

[Serializable]
public class Labels : MonoBehaviour
{
    public virtual void Main()
    {
    }

    public Labels()
    {
    }
}
