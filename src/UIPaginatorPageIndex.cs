/*
 * Holds an integer page index on a GameObject, with no behaviour.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIPaginatorPageIndex : MonoBehaviour
{
		public int index;
}
