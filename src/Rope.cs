/*
 * Draws a curve between two joints. Every frame it writes the local x/y positions of joint1 and
 * joint2 as the endpoints of a two-point UIMeshLine, with t1 and t2 as their curve handles. It
 * then marks the line dirty so it redraws. The points are built lazily on the first update.
 */
using UnityEngine;
using System.Collections.Generic;

[RequireComponent(typeof(UIMeshLine))]
public class Rope : MonoBehaviour
{
	public GameObject joint1;
	public GameObject joint2;
	public GameObject t1;
	public GameObject t2;
	public Sprite ropeSprite;
	public int nodesCount;
	private UIMeshLine _line;
	private bool _inited;

	void Init()
	{
		this._line = GetComponent<UIMeshLine>();
		// The first point curves toward the next point and the second from the previous one, which
		// together form a single curve segment.
		this._line.points = new List<LinePoint>();
		this._line.points.Add(new LinePoint());
		this._line.points.Add(new LinePoint());
		this._line.points[0].isNextCurve = true;
		this._line.points[1].isPrvCurve = true;
		this._inited = true;
	}

	private void Update()
	{
		this.UpdateView();
	}

	/// <summary>
	/// Can also be run from the inspector's context menu, and initialises itself on demand.
	/// </summary>
	[ContextMenu("UpdateView")]
	private void UpdateView()
	{
		if (!this._inited)
		{
			this.Init();
		}
		
		// Only x and y of each local position are used; z is dropped.
		Vector2 j1Pos = new Vector2(joint1.transform.localPosition.x, joint1.transform.localPosition.y);
		Vector2 t1Pos = new Vector2(t1.transform.localPosition.x, t1.transform.localPosition.y);
		Vector2 t2Pos = new Vector2(t2.transform.localPosition.x, t2.transform.localPosition.y);
		Vector2 j2Pos = new Vector2(joint2.transform.localPosition.x, joint2.transform.localPosition.y);

		this._line.points[0].point = j1Pos;
		this._line.points[0].nextCurvePoint = t1Pos;
		this._line.points[1].point = j2Pos;
		this._line.points[1].prvCurvePoint = t2Pos;

		this._line.SetAllDirty();
	}
}
