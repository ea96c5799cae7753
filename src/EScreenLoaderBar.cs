/*
 * Stretches the bar's width to progress times loaderBarMaxWidth, keeping its height; for example,
 * 0.5 of 400 gives 200.
 */
using UnityEngine.UI;

public class EScreenLoaderBar : BaseScreen
{
    public float loaderBarMaxWidth;
    public Image loaderBar;

    public override void UpdateStatus(float progress)
    {
        var width = (loaderBarMaxWidth * progress) / 1;

        loaderBar.rectTransform.sizeDelta = new UnityEngine.Vector2(width, loaderBar.rectTransform.sizeDelta.y);
    }
}
