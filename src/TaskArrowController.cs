/*
 * Points a task arrow by setting its world rotation about the Z axis: DOWN is -30 degrees, FORWARD
 * is 0 and UP is +30, replacing any earlier rotation.
 */
using UnityEngine;
using UnityEngine.UI;

// attach to arrow
public class TaskArrowController : MonoBehaviour  
{
    const float ROTATION_VALUE = 30.0f;

    public void Rotate(ArrowRotation rotation)
    {
        switch (rotation)
        {
            case ArrowRotation.DOWN:
                gameObject.transform.rotation = Quaternion.Euler(0f, 0f, -ROTATION_VALUE);
                break;
            case ArrowRotation.FORWARD:
                gameObject.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
                break;
            case ArrowRotation.UP:
                gameObject.transform.rotation = Quaternion.Euler(0f, 0f, ROTATION_VALUE);
                break;
            // Any other value leaves the rotation unchanged.
            default:
                break;
        }
    }
}
