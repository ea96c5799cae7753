using UnityEngine;

/// <summary>
/// A map object that a task or tutorial arrow can point at.
/// </summary>
public interface ITutorialObject
{
	/// <summary>
	/// Where the arrow stands, in iso coordinates.
	/// </summary>
	Vector3 TutorArrowPos { get; }
}
