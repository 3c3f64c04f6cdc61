using UnityEngine;

/// <summary>
/// A sprite with its own transform, as CheckPoint's live and fading markers.
/// </summary>
public class SpriteObject : MonoBehaviour 
{
	// Components
	// ////////////////////////////
	public Transform ownTransform;
	public SpriteRenderer ownSpriteRenderer;
}
