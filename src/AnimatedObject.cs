/*
 * Holds a serialized list of sprites and adds no behaviour itself.
 */
using System.Collections.Generic;
using UnityEngine;

public class AnimatedObject : MonoBehaviour
{
    public List<Sprite> listOfSprites = new List<Sprite>();
}
