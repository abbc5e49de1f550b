/*
 * Names the two sprite-packer actions: adding and removing a sprite.
 */
using UnityEngine;

using UnityEngine.UI;

namespace SimpleSpritePacker
{
    [System.Serializable]
    public enum SPActionType
    {
        Sprite_Add,
        Sprite_Remove
    }
}
