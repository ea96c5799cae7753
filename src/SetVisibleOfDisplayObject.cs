/*
 * Sets a display object's visible flag to the given value and completes at once when invoked.
 */
using Engine.Tutorial;
using Flunity;
using UnityEngine;

public class SetVisibleOfDisplayObject : TutorialActionBase
{
    private DisplayObject _obj;
    private bool _value;

    public SetVisibleOfDisplayObject(DisplayObject obj, bool value)
    {
        _obj = obj;
        _value = value;
    }

    public override void Invoke()
    {
        _obj.visible = _value;
        completed = true;
    }
}
