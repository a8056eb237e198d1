// Stand-in for the third-party DynamicText component (not the component itself): it keeps the
// text and its look as the scripts set them; the host reads them back. Nothing is drawn.
using UnityEngine;

public enum DynamicTextAnchor { MiddleCenter, MiddleRight }

public class DynamicText : MonoBehaviour
{
	public string text = "";
	public Color color = Color.white;
	public float size = 1f;
	public TextAlignment alignment;
	public DynamicTextAnchor anchor;
}
