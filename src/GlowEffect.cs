/*
 * Highlights a UI element under the pointer by scaling it and tinting its Image with glowColor,
 * then undoes both on exit. It needs a RectTransform and an Image, and the scene needs an
 * EventSystem.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class GlowEffect : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    // Make glow wallah sparkle!!

    private RectTransform rectTransform;
    private Image buttonImage;
    public Color glowColor = new Color(1f, 0.8f, 0.5f, 1f); 
    private Color originalColor;
    public float scaleFactor = 1.1f; 
    public float glowSpeed = 0.2f;  

    // Start is called before the first frame update
    void Start()
    {
        rectTransform = GetComponent<RectTransform>();
        buttonImage = GetComponent<Image>();
        // The color is captured once here, so a color set later is lost after the next hover.
        originalColor = buttonImage.color;  
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        Debug.Log("MB");
        rectTransform.localScale = Vector3.one * scaleFactor;  
        buttonImage.color = glowColor;  
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        Debug.Log("ZKR");

        // This resets to unit scale, not to a saved scale, so an element that started at another
        // scale ends at one.
        rectTransform.localScale = Vector3.one;  
        buttonImage.color = originalColor; 
    }
}
