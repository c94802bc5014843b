// Stand-in for the 2D Toolkit add-on's sprite (not the add-on): the art is blank, so a sprite keeps
// the name it is set to, its colour and its sorting order.
using UnityEngine;

public class tk2dSprite : MonoBehaviour {
    public Color color = new Color(1, 1, 1, 1);
    public int SortingOrder;

    public string spriteName { get; private set; }

    public tk2dSpriteCollectionData Collection { get; private set; } = new tk2dSpriteCollectionData();

    public void SetSprite(string name) => spriteName = name;

    public void SetSprite(tk2dSpriteCollectionData collection, string name) {
        Collection = collection;
        spriteName = name;
    }
}
