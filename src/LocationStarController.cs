/*
 * Star icon where setting full shows the full image and hides the empty one, or the reverse when
 * false.
 */
using UnityEngine;
using UnityEngine.UI;

public class LocationStarController : MonoBehaviour
{
    public Image fullImage;
    public Image emptyImage;

    private bool _full;
    public bool full
    {
        get
        {
            return _full;
        }
        set
        {
            _full = value;

            fullImage.gameObject.SetActive(_full);
            emptyImage.gameObject.SetActive(!_full);
        }
    }
}
