/*
 * Unity component that stores a sprite reference on its game object.
 */
using UnityEngine;

public class Item : MonoBehaviour
{
    public Sprite itemSprite;
}
