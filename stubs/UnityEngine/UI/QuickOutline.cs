// Stand-in for the "Quick Outline" plug-in's Outline component (global namespace): it holds the
// outline colour of a highlighted 3D object; nothing is drawn.
using UnityEngine;

public class Outline : MonoBehaviour
{
	public Color OutlineColor { get; set; } = Color.white;
}
