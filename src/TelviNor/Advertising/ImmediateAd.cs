/*
 * Empty MonoBehaviour in the TelviNor.Advertising namespace, with no members.
 */
using Engine.Abstract;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.Purchasing;
namespace TelviNor.Advertising
{
		public class ImmediateAd : MonoBehaviour
		{
		}
}
