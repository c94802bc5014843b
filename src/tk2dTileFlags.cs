using System;

using UnityEngine;
using tk2dRuntime;


/// <summary>
/// Rendering flags for a tk2dTileMap tile.
/// </summary>
[System.Flags]
public enum tk2dTileFlags : int
{
	/// <summary>No flags is set.</summary>
	None = 0,
	/// <summary>Horizontal (X) flip</summary>
	FlipX = (1 << 24),
	/// <summary>Vertical (Y) flip</summary>
	FlipY = (1 << 25),
	/// <summary>90 degree counter-clockwise rotation.</summary>
	Rot90 = (1 << 26),
}
