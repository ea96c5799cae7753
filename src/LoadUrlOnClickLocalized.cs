/*
 * Opens a URL picked by the current language after a parental gate. A click raises onClick and
 * finds the language's index in languages, then uses that same index in urls. The gate popup's
 * completion records an analytics event when analyticsId is non-empty, then opens the URL. urls
 * and languages are parallel arrays matched by index.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Flunity.Utils;
using Engine.Abstract;
using UnityEngine.Analytics;

public class LoadUrlOnClickLocalized : MonoBehaviour, IPointerClickHandler, IPointerUpHandler, IPointerDownHandler
{
    public string[] urls;
    public string[] languages;
    public string analyticsId;

    public event System.Action onClick;

    #region IPointerClickHandler implementation
        
    public void OnPointerClick(PointerEventData eventData)
    {
        OnClick();
    }
        
    #endregion
        
    #region IPointerUpHandler implementation
        
    public void OnPointerUp(PointerEventData eventData)
    {
    }
        
    #endregion
        
    #region IPointerDownHandler implementation
        
    public void OnPointerDown(PointerEventData eventData)
    {
    }
        
    #endregion

    [ContextMenu("FillLanguages")]
    public void FillLanguages()
    {
        // Replaces languages only; urls keeps its order, so its entries must be realigned by hand.
        languages = LanguageManager.Instance.AvailableLanguages.ToArray();
    }

    private void OnClick()
    {
        // Raised before the language checks, so it fires even when no popup follows.
        onClick.Dispatch();
        var languageManager = LanguageManager.Instance;

        if (languages.Contains(languageManager.language))
        {
            var languageIndex = languages.IndexOf(languageManager.language);
            // For example, with two languages and one url, the second language has index 1, fails
            // 1 < 1, and nothing opens.
            if (languageIndex >= 0 && languageIndex < urls.Length)
            {
                GameController.Instance.screenManager.ShowPopup(ScreenIds.Screens.PARENT_GATE_POPUP, new ParentalGatePopupData
                {
                    onComplete = () =>
                    {
                        if (analyticsId.Length > 0)
                        {
                            Analytics.CustomEvent(analyticsId);
                        }
                        Application.OpenURL(urls[languageIndex]);
                    }
                });
            }
        }
    }
}
