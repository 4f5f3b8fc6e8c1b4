/*
 * A touch-control area whose Image is shown or hidden at Awake by the show flag, and which can be
 * snapped to one quarter of its parent: half the parent's width and height, anchored at the chosen
 * corner.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]

public class ETCArea:MonoBehaviour
{
	public enum AreaPreset { Choose, TopLeft, TopRight, BottomLeft, BottomRight }

	public bool show;


    /// <summary>
    /// Sets the default for new components; a serialized show value loaded for the object replaces
    /// it.
    /// </summary>
    public ETCArea() {
		show = true;
    }
    public void Awake() {
		// Only the Image is toggled, so the area's GameObject and other components stay active
		// even when hidden.
		Image img = GetComponent<Image>();
		img.enabled = show;
    }
	public void ApplyPreset (AreaPreset preset) {
		RectTransform parentRectTransform = transform.parent.GetComponent<RectTransform>();
		switch (preset)
		{
		case AreaPreset.TopRight:
			// Size comes from the parent's rect, so with an 800 by 600 parent the area becomes 400
			// by 300.
			this.rectTransform().anchoredPosition = new Vector2(parentRectTransform.rect.width/4, parentRectTransform.rect.height/4);
			this.rectTransform().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, ((parentRectTransform.rect.width)/2));
			this.rectTransform().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, (parentRectTransform.rect.height/2));
			this.rectTransform().anchorMin 			= new Vector2(1, 1);
			this.rectTransform().anchorMax 			= new Vector2(1, 1);
			// With the anchor at the corner and a centred pivot, shifting by half the size inward
			// puts a 400 by 300 area's centre at (-200, -150), so it exactly fills the top-right
			// quarter.
			this.rectTransform().anchoredPosition 	= new Vector2(-(this.rectTransform().sizeDelta.x/2), -(this.rectTransform().sizeDelta.y/2));
			break;
		case AreaPreset.TopLeft:
			this.rectTransform().anchoredPosition = new Vector2(-parentRectTransform.rect.width/4, parentRectTransform.rect.height/4);
			this.rectTransform().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, ((parentRectTransform.rect.width)/2));
			this.rectTransform().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, (parentRectTransform.rect.height/2));
			this.rectTransform().anchorMin 			= new Vector2(0, 1);
			this.rectTransform().anchorMax 			= new Vector2(0, 1);
			// Mirrors TopRight: x is shifted right instead of left, since the anchor is on the
			// left edge.
			this.rectTransform().anchoredPosition 	= new Vector2((this.rectTransform().sizeDelta.x/2), -(this.rectTransform().sizeDelta.y/2));
			break;
		case AreaPreset.BottomRight:
			this.rectTransform().anchoredPosition = new Vector2(parentRectTransform.rect.width/4, -parentRectTransform.rect.height/4);
			this.rectTransform().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, ((parentRectTransform.rect.width)/2));
			this.rectTransform().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, (parentRectTransform.rect.height/2));
			this.rectTransform().anchorMin			= new Vector2(1, 0);
			this.rectTransform().anchorMax 			= new Vector2(1, 0);
			// Here y is shifted up because the anchor sits on the bottom edge.
			this.rectTransform().anchoredPosition 	= new Vector2(-(this.rectTransform().sizeDelta.x/2), (this.rectTransform().sizeDelta.y/2));
			break;
		case AreaPreset.BottomLeft:
			this.rectTransform().anchoredPosition = new Vector2(-parentRectTransform.rect.width/4, -parentRectTransform.rect.height/4);
			this.rectTransform().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, ((parentRectTransform.rect.width)/2));
			this.rectTransform().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, (parentRectTransform.rect.height/2));
			this.rectTransform().anchorMin 			= new Vector2(0, 0);
			this.rectTransform().anchorMax 			= new Vector2(0, 0);
			this.rectTransform().anchoredPosition 	= new Vector2((this.rectTransform().sizeDelta.x/2), (this.rectTransform().sizeDelta.y/2));
			break;
		// Choose, the placeholder entry, changes nothing.
		default:
			break;
		}
	}
}
