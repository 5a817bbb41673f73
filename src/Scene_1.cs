/*
 * Stores the most recently awakened instance in the static _self. outSelect only writes a fixed
 * number to the debug log.
 */
using System;
using UnityEngine;

[Serializable]
public class Scene_1 : MonoBehaviour
{
    [NonSerialized]
    public static Scene_1 _self;

    public GameObject move;

    public virtual void Awake()
    {
        _self = this;
    }

    public virtual void outSelect()
    {
        UnityEngine.Debug.Log(32424);
    }

    public virtual void Main()
    {
    }
}
