using UnityEngine;

/// <summary>
/// Each value covers both directions of its orientation.
/// </summary>
public enum ScreenOrientationType
{
	Landscape = 0,	// Landscape Right & Left
	Portrait  = 1	// Portrait Upright & UpsideDown
}
