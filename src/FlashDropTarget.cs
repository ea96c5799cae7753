/*
 * Drop-zone hit test: a drag target counts as over this zone when the global bounds of the two
 * "touchRect" children overlap, partially or fully.
 */
using System;
using Flunity;
using UnityEngine;

public class FlashDropTarget
{
	private DisplayObject _content;
	
	private TouchRect _touchRect;

	public FlashDropTarget(DisplayContainer content)
	{
		_content = content;
		_touchRect = content.GetChildByName("touchRect") as TouchRect;
	}

	public bool IsValidDragTarget(FlashDragTarget dragTarget)
	{
		return this.GlobalBoundsRect.Overlaps(dragTarget.globalBounds);
	}

	public Rect GlobalBoundsRect
	{
		get
		{
			_touchRect.ValidateDisplayObject();
			return _touchRect.GetGlobalBounds();
		}
	}
}
