// Stand-in for UIMeshLine, a UI component that draws a line through its points, each joined to
// the next straight or by a curve through their control points. Nothing is drawn: SetAllDirty
// marks the line to be built again from its points.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class LinePoint
{
	public Vector2 point;
	public Vector2 nextCurvePoint;
	public Vector2 prvCurvePoint;
	public bool isNextCurve;
	public bool isPrvCurve;
}

public class UIMeshLine : Graphic
{
	public List<LinePoint> points = new List<LinePoint>();

	internal bool dirty;

	public void SetAllDirty()
	{
		dirty = true;
	}
}
