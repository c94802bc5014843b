// Stand-in for the 2D Toolkit add-on's sprite collection (not the add-on): the art is blank, so it holds nothing.
using UnityEngine;

public class tk2dSpriteCollectionData : Object {
}
